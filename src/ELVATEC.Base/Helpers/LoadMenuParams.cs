/*
 * Bundles the options for loading a menu: a menu ID with an optional type ID, or a menu item, plus
 * flags for forcing menu generation and launching the module. Every constructor chains back to the
 * parameterless one, which sets the defaults first. Each overload then overwrites only the values
 * it receives, and the properties are read-only, so the values are fixed once the object is built.
 */
using ELVATEC.Base.Enums;
using telnorix.Application.MenuBase.Interfaces;

namespace ELVATEC.Base.Helpers
{
    public class LoadMenuParams
    {
        #region Properties

        IAppMenuItem _menuItem;
        public IAppMenuItem MenuItem
        {
            get { return this._menuItem; }
        }

        MenuIDS _menuID;
        public MenuIDS MenuID
        {
            get { return this._menuID; }
        }

        int _typeID;
        public int TypeID
        {
            get { return this._typeID; }
        }

        bool _forceMenuGeneration = false;
        public bool ForceMenuGeneration
        {
            get { return this._forceMenuGeneration; }
        }

        bool _launchModule;
        public bool LaunchModule
        {
            get { return this._launchModule; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Defaults: no menu item, MenuIDS.NONE, type 0 and no forced generation, while launching
        /// the module stays on unless an overload passes false.
        /// </summary>
        public LoadMenuParams()
        {
            this._menuItem = null;
            this._menuID = MenuIDS.NONE;
            this._typeID = 0;
            this._forceMenuGeneration = false;
            this._launchModule = true;
        }

        public LoadMenuParams(MenuIDS menuID)
            : this()
        {
            this._menuID = menuID;
        }

        public LoadMenuParams(MenuIDS menuID, int typeID)
            : this(menuID)
        {
            this._typeID = typeID;
        }

        /// <summary>
        /// The chain runs this(menuID), then the typeID assignment, then this body, so later
        /// assignments win.
        /// </summary>
        public LoadMenuParams(MenuIDS menuID, int typeID, bool forceMenuGeneration)
            : this(menuID, typeID)
        {
            this._forceMenuGeneration = forceMenuGeneration;
        }

        public LoadMenuParams(MenuIDS menuID, int typeID, bool forceMenuGeneration, bool launchModule)
            : this(menuID, typeID, forceMenuGeneration)
        {
            this._launchModule = launchModule;
        }

        /// <summary>
        /// TypeID keeps its default of 0 in this overload and the next one.
        /// </summary>
        public LoadMenuParams(MenuIDS menuID, bool forceMenuGeneration)
            : this(menuID)
        {
            this._forceMenuGeneration = forceMenuGeneration;
        }

        public LoadMenuParams(MenuIDS menuID, bool forceMenuGeneration, bool launchModule)
            : this(menuID, forceMenuGeneration)
        {
            this._launchModule = launchModule;
        }
        /// <summary>
        /// When built from a menu item, MenuID stays MenuIDS.NONE and TypeID stays 0.
        /// </summary>
        public LoadMenuParams(IAppMenuItem menuItem, bool forceMenuGeneration, bool launchModule)
            : this()
        {
            this._menuItem = menuItem;
            this._forceMenuGeneration = forceMenuGeneration;
            this._launchModule = launchModule;
        }

        #endregion
    }
}
