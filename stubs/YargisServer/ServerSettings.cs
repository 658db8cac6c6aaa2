// Stand-in for the game server's settings types, which belong to the server and are not rebuilt
// here: a few plain settings and the level rotation, enough for the configurator to edit, open
// and save a settings file.
using System.Collections.Generic;

namespace YargisServer
{
    /// <summary>
    /// The server's settings, as stored in its JSON settings file.
    /// </summary>
    public class ServerSettings
    {
        public string ServerName { get; set; }

        public int Port { get; set; }

        public int MaxPlayers { get; set; }

        public List<LevelRotationEntry> LevelRotation { get; set; }

        /// <summary>
        /// The configurator's version that last saved the file.
        /// </summary>
        public string SettingsVersion { get; set; }

        /// <summary>
        /// Creates empty settings, to be filled from a file.
        /// </summary>
        public ServerSettings()
        {
        }

        /// <summary>
        /// Creates settings, filled with plain defaults when asked.
        /// </summary>
        public ServerSettings(bool defaults)
        {
            if (defaults)
            {
                ServerName = "Yargis Server";
                Port = 7777;
                MaxPlayers = 16;
                LevelRotation = new List<LevelRotationEntry>();
            }
        }

        /// <summary>
        /// Called after the settings are read: a file that leaves the rotation out gets an empty one.
        /// </summary>
        public void OnDeserialize()
        {
            if (LevelRotation == null)
                LevelRotation = new List<LevelRotationEntry>();
        }

        /// <summary>
        /// Called before the settings are written: drops rotation entries that name no level.
        /// </summary>
        public void OnSerialize()
        {
            LevelRotation.RemoveAll(entry => string.IsNullOrEmpty(entry.Level));
        }
    }

    /// <summary>
    /// One level of the level rotation and the game mode it is played in.
    /// </summary>
    public class LevelRotationEntry
    {
        public string Level { get; set; }

        public string GameMode { get; set; }
    }
}
