/*
 * Registers a fixed set of named logging levels with the shared SmartInspect controller when an
 * instance is constructed. Every level is built from a Constants name, a false flag and the
 * current user's profile name, so construction depends on User.Profile already being available.
 * The controller is reached through its singleton Instance, so the registrations land in state
 * shared by everything that uses that controller rather than in this object, which keeps no
 * fields.
 */
namespace ELVATEC.Base {
    using System;
    using Gizmox.WebGUI.Forms;
    using Gurock.SmartInspect;
    using PostSharp.Aspects;
    using telnorix.Application.Info;

    /// <summary>
    /// Marked serializable although it holds no instance fields; all of its effect comes from the
    /// constructor's calls.
    /// </summary>
    [Serializable]
    internal class SmartInspectAspects {
        /// <summary>
        /// Makes 35 AddLevel calls, one per distinct Constants member, in the order written;
        /// constructing a second instance makes all of them again against the same controller.
        /// </summary>
        public SmartInspectAspects() {
            // User.Profile.Name is read anew for each level rather than once, so every Level gets
            // the name returned at the moment of its own call.
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelCallGraph, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelClickWhereInfo, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelBSC, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelAuthorized, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelRoles, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelDataRetrieve, false, User.Profile.Name));
            // LevelUnauthorized is registered separately from LevelAuthorized above, so both names
            // exist as independent levels.
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelUINull, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelUnauthorized, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelProfileExtendList, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelApplicationMenu, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelProcessInformation, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelEntityGenerate, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelPostCommitGenerate, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelCashe, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelESBCashe, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelBSCCashe, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelDataContext, false, User.Profile.Name));
            // Each Level object is created fresh for its call, and this class keeps no reference
            // to it after AddLevel returns.
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelGUI, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelCall, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelCallError, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelMail, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelUnfinished, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelColorBoolean, false, User.Profile.Name));
            // The five Crm-prefixed levels, from LevelCrm to LevelCrmToStatus, are registered one
            // after another, each as its own Level object with the same false flag and profile
            // name.
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelCrm, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelCrmOrder, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelCrmCame, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelCrmOrigin, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelCrmToStatus, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelUserLog, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelFakeOrder, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelCreatePrMaId, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelESBConnector, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelAddinComplaint, false, User.Profile.Name));
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelMemoryUsage, false, User.Profile.Name));
            // Final registration; no loop or collection drives this list, so a new level means
            // adding another AddLevel call with a Constants name and the same two remaining
            // arguments.
            SmartInspectController.Instance.SmartInspect.AddLevel(
                new Level(Constants.LevelDbBasics, false, User.Profile.Name));
        }
    }
}
