using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.Base;

namespace ELVATEC.Base.Common
{
  [Log]
  [Serializable]
  public class MenuEntryDefinition : IAppMenuEntryDefinition
  {
    /// <summary>
    /// Internal field for <see cref="Properties"/>
    /// </summary>
    private Dictionary<string, string> _prop;

    private List<string> _roles;

    /// <summary>
    /// Internal field for <see cref="ChildMenus"/>
    /// </summary>
    private List<IAppMenuEntryDefinition> _childMenus;

    private string _className;

    private Type _classType;

    private string _stringID;

    private string _name;

    private string _rootID;

    private string _iconName;

    private string _propertyName;

    private string _localizationID;

    private int? _numericID;

    private Guid? _guidID;

    private bool _useTranslationHelper;

    private object _customData;

    private object _customDataExtra;

    /// <summary>
    /// Constructor
    /// </summary>
    public MenuEntryDefinition()
      : base()
    {
      // String fields start empty and the collections are created here. RootID, IconName and
      // LocalizationID stay null, so ID falls through to the string ID.
      this._className = string.Empty;
      this._stringID = string.Empty;
      this._name = string.Empty;
      this._prop = new Dictionary<string, string>();
      this._roles = new List<string>();
      this._childMenus = new List<IAppMenuEntryDefinition>();
      UseTranslationHelper = false;
      NumericID = null;
      GuidID = null;
    }

    public string RootID
    {
      get { return _rootID; }
      set { _rootID = value; }
    }

    #region IAppMenuEntryDefinition Members
    /// <summary>Gets the name.</summary>
    /// <value>The name.</value>
    public virtual string Name
    {
      // When UseTranslationHelper is on and ID is not empty, the ID is returned so it can be
      // translated. Otherwise the stored name is returned.
      get
      {
        string result = string.Empty;
        // Falls UseTranslationHelper = true und information zu lokalen ID gesetzt ist, dann handelt es 
        //sich um einen String zum übersetzen, und es wird die ID zurückgegeben
        if ((UseTranslationHelper == true) && !string.IsNullOrEmpty(ID))
          result = ID;

        // Ansonsten einfach den Namen abfragen
        if (string.IsNullOrEmpty(result))
          result = _name;

        return result;
      }

      set
      {
        _name = value;
      }
    }

    /// <summary>
    /// Gets the fully qualified name.
    /// </summary>
    /// <value>The full name.</value>
    public string FullName
    {
      get
      {
        return this.Name;
      }
    }

    /// <summary>
    /// Gets the name of the icon.
    /// </summary>
    /// <value>The name of the icon.</value>
    public string IconName
    {
      get
      {
        return this._iconName;
      }

      set
      {
        this._iconName = value;
      }
    }

    /// <summary>
    /// Gets the has properties.
    /// </summary>
    /// <value>The has properties.</value>
    public bool HasProperties
    {
      get
      {
        return (this._prop.Keys.Count > 0);
      }
    }

    /// <summary>
    /// Gets the properties.
    /// </summary>
    /// <value>The properties.</value>
    public Dictionary<string, string> Properties
    {
      get { return this._prop; }
    }

    public bool PropertyExists(string propName)
    {
      return this._prop.Keys.Contains(propName);
    }

    /// <summary>
    /// This is only for the PropertyName/PropertyValue pair, so the getter stays private.
    /// </summary>
    public string PropertyName { private get { return this._propertyName; } set { this._propertyName = value; } }

    public string PropertyValue
    {
      // PropertyName and PropertyValue are used as a pair: first set the name, then the value. The
      // value adds or overwrites that key. Without a name, the value is dropped.
      set
      {
        if (!string.IsNullOrEmpty(this.PropertyName))
        {
          if (PropertyExists(this.PropertyName)) this.Properties[this.PropertyName] = value;
          else this.Properties.Add(this.PropertyName, value);
          // The name is cleared so the next value needs a new name. A repeated value without one
          // is ignored.
          this.PropertyName = string.Empty;
        }
      }
    }

    /// <summary>
    /// Gets the roles.
    /// </summary>
    /// <value>The roles.</value>
    public List<string> Roles
    {
      get { return this._roles; }
    }

    /// <summary>
    /// Gets the has roles.
    /// </summary>
    /// <value>The has roles.</value>
    public bool HasRoles
    {
      get
      {
        return (this._roles.Count > 0);
      }
    }

    /// <summary>
    /// Gets the child menus.
    /// </summary>
    /// <value>The child menus.</value>
    public List<IAppMenuEntryDefinition> ChildMenus
    {
      get
      {
        return this._childMenus;
      }

      // The setter accepts null, so HasChildMenus checks for it.
      set
      {
        this._childMenus = value;
      }
    }

    /// <summary>
    /// Gets the has child menus.
    /// </summary>
    /// <value>The has child menus.</value>
    public bool HasChildMenus
    {
      get
      {
        if (this._childMenus != null)
          return (this._childMenus.Count > 0);

        return false;
      }
    }

    /// <summary>
    /// Gets the name of the module class.
    /// </summary>
    /// <value>The name of the module class.</value>
    public string ModuleClassName
    {
      get
      {
        return this._className;
      }

      set
      {
        // The cached type is reset only when the name really changes. The next ModuleClassType
        // access then resolves the new name.
        if (value != this._className)
        {
          this._classType = null;
          this._className = value;
        }
      }
    }

    /// <summary>
    /// Gets the type of the module class.
    /// </summary>
    /// <value>The type of the module class.</value>
    public Type ModuleClassType
    {
      get
      {
        // The type is resolved lazily and cached. While it stays null, every access tries again.
        if ((this._classType == null) && (!string.IsNullOrEmpty(this._className)))
        {
          ReflectionHelper.TryCreateTypeFromClassName(ref this._classType, this._className);
        }

        return this._classType;
      }
    }

    /// <summary>
    /// Gets or sets the ID.
    /// </summary>
    /// <value>The ID.</value>
    public string ID
    {
      // Setting a string ID clears both NumericID and GuidID so the string is used. Setting
      // NumericID or GuidID afterwards makes it win again over the stored string.
      set
      {
        this.GuidID = null;
        this.NumericID = null;
        this._stringID = value;
      }

      // The first source that is set wins: LocalizationID, then NumericID, then GuidID, then the
      // plain string ID. LocalizationID wins whenever it is not null, even when it is empty.
      get
      {
        if (this.LocalizationID != null) return this.LocalizationID;

        int? idxnr = NumericID;
        if (idxnr.HasValue)
        {
          // The number is appended to RootID. With RootID "MNU" and NumericID 12 this gives
          // "MNU12"; a null RootID formats as empty, which gives "12".
          return string.Format("{0}{1}", this.RootID, idxnr.Value);
        }

        Guid? guidNr = GuidID;
        if (guidNr.HasValue)
        {
          return string.Format("{0}{1}", this.RootID, guidNr.Value);
        }

        return this._stringID;
      }
    }

    /// <summary>Gets or sets the localization ID.</summary>
    /// <value>The localization ID.</value>
    public string LocalizationID
    {
      get
      {
        return this._localizationID;
      }

      set
      {
        this._localizationID = value;
      }
    }

    /// <summary>Gets or sets the numeric ID.</summary>
    /// <value>The numeric ID.</value>
    public int? NumericID
    {
      get
      {
        return this._numericID;
      }

      set
      {
        this._numericID = value;
      }
    }

    /// <summary>Gets or sets the GUID ID.</summary>
    /// <value>The GUID ID.</value>
    public Guid? GuidID
    {
      get
      {
        return this._guidID;
      }

      set
      {
        this._guidID = value;
      }
    }

    /// <summary>Gets or sets a value indicating whether [use translation helper].</summary>
    /// <value><c>true</c> if [use translation helper]; otherwise, <c>false</c>.</value>
    public bool UseTranslationHelper
    {
      get
      {
        return this._useTranslationHelper;
      }

      set
      {
        this._useTranslationHelper = value;
      }
    }

    /// <summary>Gets or sets the custom data.</summary>
    /// <value>The custom data.</value>
    public object CustomData
    {
      get
      {
        return this._customData;
      }

      set
      {
        this._customData = value;
      }
    }

    /// <summary>Gets or sets the custom data extra.</summary>
    /// <value>The custom data extra.</value>
    public object CustomDataExtra
    {
      get
      {
        return this._customDataExtra;
      }

      set
      {
        this._customDataExtra = value;
      }
    }
    #endregion
  }
}
