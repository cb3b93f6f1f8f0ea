// Stand-in for the Chilkat .NET library (ChilkatDotNet45): the licence state behind UnlockComponent.
namespace Chilkat
{
    /// <summary>
    /// The stand-in's licence. Chilkat's UnlockComponent is a third-party licence check: here every
    /// UnlockComponent refuses (false, with LastErrorText) until a test calls <see cref="UnlockForTests"/>.
    /// No unlock code passes it.
    /// </summary>
    public static class StandIn
    {
        /// <summary>
        /// Process-wide and unsynchronized, so tests running in parallel share one licence state.
        /// </summary>
        internal static bool Unlocked;

        /// <summary>Test-only hook: lets UnlockComponent succeed in this process.</summary>
        public static void UnlockForTests()
        {
            Unlocked = true;
        }

        /// <summary>Test-only hook: UnlockComponent refuses again (a test that unlocked puts the licence back).</summary>
        public static void LockForTests()
        {
            Unlocked = false;
        }

        internal static bool Unlock(string component, out string error)
        {
            error = Unlocked ? string.Empty
                : string.Format("{0}.UnlockComponent: not unlocked (Chilkat stand-in; only a test's StandIn.UnlockForTests() unlocks it)", component);
            return Unlocked;
        }
    }
}
