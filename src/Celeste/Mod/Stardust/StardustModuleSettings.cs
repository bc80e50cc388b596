/*
 * Empty settings type registered by the module; it exposes no options.
 */
namespace Celeste.Mod.Stardust {
    public class StardustModuleSettings : EverestModuleSettings {
    }
}
