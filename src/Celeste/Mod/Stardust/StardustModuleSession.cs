/*
 * Empty session type registered by the module; it holds no fields.
 */
namespace Celeste.Mod.Stardust {
    public class StardustModuleSession : EverestModuleSession {
		
    }
}
