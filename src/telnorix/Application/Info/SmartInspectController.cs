using System;
using System.Collections.Generic;

namespace telnorix.Application.Info
{
    /// <summary>
    /// A diagnostic level (log category) of a user profile, switched on or off.
    /// </summary>
    public class Level
    {
        public Level(string name, bool enabled, string profileName)
        {
            Name = name;
            Enabled = enabled;
            ProfileName = profileName;
        }

        public string Name { get; private set; }

        public bool Enabled { get; set; }

        public string ProfileName { get; private set; }
    }

    /// <summary>
    /// The diagnostic levels known to the application's logging.
    /// </summary>
    public class DiagnosticLevels
    {
        private readonly List<Level> m_levels = new List<Level>();

        public void AddLevel(Level level)
        {
            m_levels.Add(level);
        }

        public IEnumerable<Level> Levels
        {
            get { return m_levels; }
        }
    }

    /// <summary>
    /// The application's logging settings.
    /// </summary>
    public class SmartInspectController
    {
        private static readonly SmartInspectController m_instance = new SmartInspectController();

        private SmartInspectController()
        {
            SmartInspect = new DiagnosticLevels();
        }

        public static SmartInspectController Instance
        {
            get { return m_instance; }
        }

        public DiagnosticLevels SmartInspect { get; private set; }
    }

    /// <summary>
    /// The user the application runs for.
    /// </summary>
    public static class User
    {
        public static UserProfile Profile
        {
            get { return new UserProfile(Environment.UserName); }
        }
    }

    /// <summary>
    /// The profile (name) of a user.
    /// </summary>
    public class UserProfile
    {
        public UserProfile(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
