/*
 * Entity Framework context over a database-first model that is named by the "Entities" connection
 * string. Saving validates each added or modified entity before anything is written. After a
 * successful commit, it resets the change-tracking baseline on entities that track their own
 * changes. Entities loaded by queries get the same baseline through the materialization event, so
 * both paths start from database values.
 */
namespace ELVATEC.Data
{
    #region Usings
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Core.EntityClient;
    using telnorix.EntityBase.Interfaces;
    using PostSharp.Aspects;
    
    using Gurock.SmartInspect;
    using PostSharp.Aspects.Advices;
    using System.Data.SqlClient;
    #endregion
    
    public class Entities : DbContext
    {
        #region OnSavingChanges
        public override int SaveChanges()
        {
            // A set collects the entities now, because after a successful save their entries
            // become Unchanged and would no longer be returned by the Added|Modified query.
            var entities = new HashSet<IDetectChangesEntity>();
            // Needed so that property edits not yet noticed show up as Modified entries; without
            // it, edited entities would skip validation and the baseline reset.
            ChangeTracker.DetectChanges();
            foreach (ObjectStateEntry entry in ObjectContext.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified))
            {
                var validatingEntity = entry.Entity as IValidatingEntity; 
                if (validatingEntity != null) 
                { 
                    // Runs before the database is touched, so anything it throws aborts the whole
                    // save with nothing written.
                    validatingEntity.ValidateEntity(); 
                }
                var detectChangesEntity = entry.Entity as IDetectChangesEntity;
                if (detectChangesEntity != null)
                    entities.Add(detectChangesEntity);
            }

            // If the save throws, the loop below is skipped and entities keep their pending change
            // state for a retry.
            var retval = base.SaveChanges();

            foreach (var entity in entities)
            {
                // Makes the just-saved values the new baseline, so the next comparison sees no
                // changes.
                entity.SetInitialObjectState();
            }

            return retval;
        } 
        #endregion
        #region OnObjectMaterialized
        public Entities()
            : base("name=Entities")
        {
            // Hooked once per context instance, so every entity that queries of this context
            // materialize gets its initial state recorded.
            ObjectContext.ObjectMaterialized += new ObjectMaterializedEventHandler(ObjectContext_ObjectMaterialized);
        }

        void ObjectContext_ObjectMaterialized(object sender, ObjectMaterializedEventArgs e)
        {
            var detectChangesEntity = e.Entity as IDetectChangesEntity;
            if (detectChangesEntity != null)
                detectChangesEntity.SetInitialObjectState();
        } 
        #endregion
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Stops Code First from building a model; the mapping must come from the model
            // metadata referenced by the connection string.
            throw new UnintentionalCodeFirstException();
        }

        public ObjectContext ObjectContext
        {
            get { return ((IObjectContextAdapter)this).ObjectContext; }
        }
    
        public DbSet<SystemConfig> SystemConfigs { get; set; }
        public DbSet<Option> Options { get; set; }
        public DbSet<SysOptionType> SysOptionTypes { get; set; }
        public DbSet<MenuItem> MenuItems { get; set; }
        public DbSet<User> Users { get; set; }
        public DbSet<SystemPPCFunction> SystemPPCFunctions { get; set; }
        public DbSet<FileAndFolder> FilesAndFolders { get; set; }
        public DbSet<SystemApplicationFunctionalitie> SystemApplicationFunctionalities { get; set; }
        public DbSet<ComboItem> ComboItems { get; set; }
        public DbSet<Task> Tasks { get; set; }
        public DbSet<TaskDetail> TaskDetails { get; set; }
        public DbSet<Alert> Alerts { get; set; }
        public DbSet<DiaryRow> DiaryRows { get; set; }
        public DbSet<ViewFuncionUser> ViewFuncionUsers { get; set; }
        public DbSet<UserFunction> UserFunctions { get; set; }
        public DbSet<Event> Events { get; set; }
        public DbSet<SystemDiaryRowType> SystemDiaryRowTypes { get; set; }
        public DbSet<Session> Sessions { get; set; }
        public DbSet<PMVCommand> PMVCommands { get; set; }
        public DbSet<PMVStatus> PMVStatuses { get; set; }
        public virtual ObjectResult<Nullable<int>> sp_capabilities(Nullable<int> user_id, Nullable<int> app_func_id)
        {
            // A missing value is still passed with an int type, so the procedure receives a typed
            // database null. For example, sp_capabilities(5, null) sends user_id=5 and a null
            // app_func_id.
            var user_idParameter = user_id.HasValue ?
                new ObjectParameter("user_id", user_id) :
                new ObjectParameter("user_id", typeof(int));
    
            var app_func_idParameter = app_func_id.HasValue ?
                new ObjectParameter("app_func_id", app_func_id) :
                new ObjectParameter("app_func_id", typeof(int));
    
            // The returned ObjectResult can be enumerated only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<int>>("sp_capabilities", user_idParameter, app_func_idParameter);
        }
    }
}
