using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ActivityDiagram
{
	#region ActivityHelpKeywordHelperBase
	/// <summary>
	/// The base class for ActivityHelpKeywordHelper. It provides the basic functionality
	/// to quickly determine a help keyword for a model element, model attribute, or
	/// model relationship.
	/// </summary>
	public abstract class ActivityHelpKeywordHelperBase
	{
		#region Member variables
		/// <summary>
		/// Keys are a full type name for elements, or the implementing class's full name plus "/"
		/// plus the role or property name. For a property named Guard on class Flow, the key is
		/// Flow's full name followed by "/Guard".
		/// </summary>
		private Dictionary<string, string> helpKeywords;
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		protected ActivityHelpKeywordHelperBase()
		{
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Initializes the HelpKeywords dictionary.
		/// </summary>
		protected virtual void Initialize()
		{
			// The base map is empty, so every lookup returns string.Empty unless an override adds
			// entries.
			helpKeywords = new Dictionary<string, string>(0);
		}
		/// <summary>
		/// The accessor property for the HelpKeywords dictionary. The key is the full name of the implemention class
		/// for the model element. The value is the help keyword.
		/// </summary>
		protected IDictionary<string, string> HelpKeywords
		{
			get
			{
				if (helpKeywords == null)
				{
					// Created on demand, so an override of Initialize can fill HelpKeywords
					// without calling the base first.
					helpKeywords = new Dictionary<string, string>(10);
				}
				return helpKeywords;
			}
		}
		#endregion

		#region Public methods

		#region GetHelpKeyword

		/// <summary>
		/// Retrieves the help keyword for the model class element.
		/// </summary>
		/// <param name="modelElement">The model class instance.</param>
		/// <returns>The help keyword.</returns>
		public virtual string GetHelpKeyword(ModelElement modelElement)
		{
			#region Validate parameters.
			if (modelElement == null)
			{
				throw new System.ArgumentNullException("modelElement");
			}
			#endregion
			// Initialize runs only on the first lookup. It must leave the map non-null, because
			// the lookup below dereferences it.
			if( helpKeywords == null)
			{
				Initialize();
			}
			string helpKeyword;
			// Matched on the exact runtime type, so a subclass needs its own entry.
			if (helpKeywords.TryGetValue(modelElement.GetType().FullName, out helpKeyword))
			{
				return helpKeyword;
			}
			// Unknown elements yield an empty string, never null.
			return string.Empty;
		}

		/// <summary>
		/// Retrieves the help keyword for the domain role.
		/// </summary>
		/// <param name="domainRole">The domain role instance.</param>
		/// <returns>The help keyword.</returns>
		public virtual string GetDomainRoleHelpKeyword(DomainRoleInfo domainRole)
		{
			#region Validate parameters.
			if (domainRole == null)
			{
				throw new System.ArgumentNullException("domainRole");
			}
			#endregion
			if (helpKeywords == null)
			{
				Initialize();
			}
			string helpKeyword;
			if (helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "/" + domainRole.Name, out helpKeyword))
			{
				return helpKeyword;
			}
			return string.Empty;
		}

		/// <summary>
		/// Retrieves the help keyword for the domain property.
		/// </summary>
		/// <param name="domainProperty">The domain property instance.</param>
		/// <returns>The help keyword.</returns>
		public virtual string GetDomainPropertyHelpKeyword(DomainPropertyInfo domainProperty)
		{
			#region Validate parameters.
			if (domainProperty == null)
			{
				throw new System.ArgumentNullException("domainProperty");
			}
			#endregion
			if (helpKeywords == null)
			{
				Initialize();
			}
			string helpKeyword;
			if (helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "/" + domainProperty.Name, out helpKeyword))
			{
				return helpKeyword;
			}
			return string.Empty;
		}
		#endregion
		#endregion
	}
	#endregion

	#region ActivityHelpKeywordHelper
	/// <summary>
	/// Help keyword helper for the activity diagram.
	/// </summary>
	public class ActivityHelpKeywordHelper: ActivityHelpKeywordHelperBase
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		protected ActivityHelpKeywordHelper()
		{
		}
		#endregion

		#region Public methods
		/// <summary>
		/// The instance of this class; always null.
		/// </summary>
		public static ActivityHelpKeywordHelper Instance
		{
			get
			{
				return null;
			}
		}
		#endregion
	}
	#endregion
}
