/*
 * Registers the module: the constructor stores the single Instance that the static Settings,
 * Session and SaveData accessors cast from. Load installs the feather hooks and Unload removes
 * them.
 */
using System;
using Celeste.Mod.Helpers;
using Microsoft.Xna.Framework;
using Monocle;
using MonoMod.ModInterop;
using Celeste;

namespace Celeste.Mod.Stardust {
    public class StardustModule : EverestModule {
        public static StardustModule Instance { get; private set; }

        public override Type SettingsType => typeof(StardustModuleSettings);
        public static StardustModuleSettings Settings => (StardustModuleSettings)Instance._Settings;

        public override Type SessionType => typeof(StardustModuleSession);
        public static StardustModuleSession Session => (StardustModuleSession)Instance._Session;

        public override Type SaveDataType => typeof(StardustModuleSaveData);
        public static StardustModuleSaveData SaveData => (StardustModuleSaveData)Instance._SaveData;

        public StardustModule() {
            Instance = this;
            Logger.SetLogLevel(nameof(StardustModule), LogLevel.Info);
        }

        public override void Load() {
            InstantFlyFeather.OnLoad();
        }

        public override void Unload() {
            InstantFlyFeather.OnUnload();
        }
    }
}
