/*
 * Empty save data type registered by the module; it holds no fields.
 */
namespace Celeste.Mod.Stardust {
    public class StardustModuleSaveData : EverestModuleSaveData {
    }
}
