/*
 * Groups one Entities context with a set of repository objects so that work done through several
 * repositories is committed together. The constructor creates the context, and each repository
 * property builds its repository on first access, handing it that same context. Changes staged
 * through any repository are written in one step by Save, and Dispose releases the context. The
 * expected order is to use the repositories, call Save, and then Dispose. The repository fields
 * are not cleared on Dispose, so a repository obtained earlier still points at the disposed
 * context.
 */
using System;
using System.Data.Entity.Validation;
using PostSharp.Aspects;

namespace ELVATEC.Data
{
	/// <summary>
	/// Unit of work over one Entities context, shared by every repository this instance hands out.
	/// </summary>
	public class UnitOfWork
		: IDisposable
	{
		#region Constructors

		/// <summary>
		/// Every member, including each property getter and Dispose, carries this PostSharp aspect
		/// with FullAccess, so new members should carry it too to be treated the same way.
		/// </summary>
		[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
		public UnitOfWork()
		{
			// The only place the context is created; no member replaces it, so all repositories
			// from this instance track entities in one change tracker.
			this._context = new Entities();
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Брокер доступу до бізнес-сутності Alert
		/// </summary>
		public AlertRepository AlertRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				// Lazy creation: the first read constructs the repository and caches it, and later
				// reads return that cached object, so reading AlertRepository twice gives the same
				// instance, bound to the same context.
				if(this._alert == null)
					this._alert = new AlertRepository(this._context);
				return this._alert;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності ComboItem
		/// </summary>
		public ComboItemRepository ComboItemRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				// Same lazy pattern as the other properties: null means not yet requested, and the
				// repository is built over the shared context at most once per instance.
				if (this._comboitem == null)
					this._comboitem = new ComboItemRepository(this._context);
				return this._comboitem;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності DiaryRow
		/// </summary>
		public DiaryRowRepository DiaryRowRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._diaryrow == null)
					this._diaryrow = new DiaryRowRepository(this._context);
				return this._diaryrow;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності Event
		/// </summary>
		public EventRepository EventRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._event == null)
					this._event = new EventRepository(this._context);
				return this._event;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності FileAndFolder
		/// </summary>
		public FileAndFolderRepository FileAndFolderRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._fileandfolder == null)
					this._fileandfolder = new FileAndFolderRepository(this._context);
				return this._fileandfolder;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності MenuItem
		/// </summary>
		public MenuItemRepository MenuItemRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._menuitem == null)
					this._menuitem = new MenuItemRepository(this._context);
				return this._menuitem;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності Option
		/// </summary>
		public OptionRepository OptionRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._option == null)
					this._option = new OptionRepository(this._context);
				return this._option;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності PMVCommand
		/// </summary>
		public PMVCommandRepository PMVCommandRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._pmvcommand == null)
					this._pmvcommand = new PMVCommandRepository(this._context);
				return this._pmvcommand;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності PMVStatus
		/// </summary>
		public PMVStatusRepository PMVStatusRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				// A repository created here sees entities already loaded or attached by any other
				// repository of this unit of work, because they share one context.
				if (this._pmvstatus == null)
					this._pmvstatus = new PMVStatusRepository(this._context);
				return this._pmvstatus;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності Session
		/// </summary>
		public SessionRepository SessionRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._session == null)
					this._session = new SessionRepository(this._context);
				return this._session;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності SysOptionType
		/// </summary>
		public SysOptionTypeRepository SysOptionTypeRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._sysoptiontype == null)
					this._sysoptiontype = new SysOptionTypeRepository(this._context);
				return this._sysoptiontype;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності SystemApplicationFunctionalitie
		/// </summary>
		public SystemApplicationFunctionalitieRepository SystemApplicationFunctionalitieRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._systemapplicationfunctionalitie == null)
					this._systemapplicationfunctionalitie = new SystemApplicationFunctionalitieRepository(this._context);
				return this._systemapplicationfunctionalitie;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності SystemConfig
		/// </summary>
		public SystemConfigRepository SystemConfigRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._systemconfig == null)
					this._systemconfig = new SystemConfigRepository(this._context);
				return this._systemconfig;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності SystemDiaryRowType
		/// </summary>
		public SystemDiaryRowTypeRepository SystemDiaryRowTypeRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._systemdiaryrowtype == null)
					this._systemdiaryrowtype = new SystemDiaryRowTypeRepository(this._context);
				return this._systemdiaryrowtype;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності SystemPPCFunction
		/// </summary>
		public SystemPPCFunctionRepository SystemPPCFunctionRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				// Reading a property after Dispose still returns a repository, cached or newly
				// built, but it is bound to the disposed context.
				if (this._systemppcfunction == null)
					this._systemppcfunction = new SystemPPCFunctionRepository(this._context);
				return this._systemppcfunction;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності Task
		/// </summary>
		public TaskRepository TaskRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._task == null)
					this._task = new TaskRepository(this._context);
				return this._task;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності TaskDetail
		/// </summary>
		public TaskDetailRepository TaskDetailRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._taskdetail == null)
					this._taskdetail = new TaskDetailRepository(this._context);
				return this._taskdetail;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності User
		/// </summary>
		public UserRepository UserRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._user == null)
					this._user = new UserRepository(this._context);
				return this._user;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності UserFunction
		/// </summary>
		public UserFunctionRepository UserFunctionRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._userfunction == null)
					this._userfunction = new UserFunctionRepository(this._context);
				return this._userfunction;
			}
		}

		/// <summary>
		/// Брокер доступу до бізнес-сутності ViewFuncionUser
		/// </summary>
		public ViewFuncionUserRepository ViewFuncionUserRepository
		{
			[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
			get
			{
				if (this._viewfuncionuser == null)
					this._viewfuncionuser = new ViewFuncionUserRepository(this._context);
				return this._viewfuncionuser;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Save can be called more than once; each call writes whatever the shared context has
		/// pending since the previous call.
		/// </summary>
		[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
		public void Save()
		{
			// SaveChanges writes all tracked inserts, updates and deletes from every repository in
			// one call, and its returned count of affected entries is discarded. Exceptions from
			// Entity Framework, such as validation or update failures, are not caught here and
			// reach the caller.
			this._context.SaveChanges();
		}

		[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
		protected virtual void Dispose(bool disposing)
		{
			// The flag makes a repeated Dispose a no-op for the context: the first Dispose(true)
			// disposes it, and later calls skip that step.
			if (!this.disposed)
				if (disposing)
					this._context.Dispose();
			// Set even when disposing is false, so a Dispose(false) followed by Dispose(true)
			// never disposes the context.
			this.disposed = true;
		}

		[OnExternalMethodNestedBoundaryAspect(AccessType = ExternalMethodNestedAccessType.FullAccess)]
		public void Dispose()
		{
			// Runs the managed cleanup path, which disposes the shared context unless an earlier
			// call already set the flag.
			this.Dispose(true);
			// Tells the garbage collector not to run a finalizer for this object, since cleanup
			// has already been done here.
			GC.SuppressFinalize(this);
		}

		#endregion Methods

		#region Fields

		/// <summary>
		/// Owned by this instance: created in the constructor and disposed only by Dispose(true),
		/// never by the repositories.
		/// </summary>
		private Entities _context;
		
		/// <summary>
		/// Cache fields like this one stay null until the matching property is first read. They are
		/// never disposed or reset individually; their lifetime is tied to the context.
		/// </summary>
		private AlertRepository _alert;

		private ComboItemRepository _comboitem;

		private DiaryRowRepository _diaryrow;

		private EventRepository _event;

		private FileAndFolderRepository _fileandfolder;

		private MenuItemRepository _menuitem;

		private OptionRepository _option;

		private PMVCommandRepository _pmvcommand;

		private PMVStatusRepository _pmvstatus;

		private SessionRepository _session;

		private SysOptionTypeRepository _sysoptiontype;

		private SystemApplicationFunctionalitieRepository _systemapplicationfunctionalitie;

		private SystemConfigRepository _systemconfig;

		private SystemDiaryRowTypeRepository _systemdiaryrowtype;

		private SystemPPCFunctionRepository _systemppcfunction;

		private TaskRepository _task;

		private TaskDetailRepository _taskdetail;

		private UserRepository _user;

		private UserFunctionRepository _userfunction;

		private ViewFuncionUserRepository _viewfuncionuser;

		/// <summary>
		/// Guards against disposing the context twice. It is never cleared, and no other member
		/// reads it, so Save does not check it.
		/// </summary>
		private bool disposed = false;

		#endregion Fields
	}
}
