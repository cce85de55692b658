using System;
using System.Collections.Generic;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling;

namespace dratenix.Dsl
{
	#region HelpKeywordHelper

	/// <summary>
	/// HelpKeywordHelper class for dratenixDomainModel.
	/// </summary>
	public class dratenixHelpKeywordHelper : dratenixHelpKeywordHelperBase
	{
		/// <summary>
		/// Gets the instance of the help keyword helper.
		/// </summary>
		public static dratenixHelpKeywordHelper Instance
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="dratenixHelpKeywordHelper"/> class.
		/// </summary>
		protected dratenixHelpKeywordHelper()
		{
		}
	}
	
	#endregion

	#region HelpKeywordHelperBase

	/// <summary>
	/// Provides GetHelpKeyword() calls for various dratenix DSL elements (usually used by help),
	/// and returns an F1 keyword for a given element, role, or property.
	/// </summary>
	public abstract class dratenixHelpKeywordHelperBase
	{
		/// <summary>
		/// Holds the help keywords by element, role or property name.
		/// </summary>
		private Dictionary<string, string> helpKeywords;

		/// <summary>
		/// Initializes a new instance of the <see cref="dratenixHelpKeywordHelperBase"/> class.
		/// </summary>
		protected dratenixHelpKeywordHelperBase()
		{
		}
						
		/// <summary>
		/// Initializes the help keywords index.
		/// </summary>
		protected virtual void Initialize()
		{
			// The base index is empty, so every lookup returns string.Empty unless an override of
			// this method fills the dictionary.
			this.helpKeywords = new Dictionary<string, string>(0);
		}
		
		/// <summary>
		/// The help keyword index.
		/// </summary>
		protected IDictionary<string, string> HelpKeywords
		{
			get
			{
				// Reading this property before any lookup creates the dictionary. The lookups then
				// see the field as non-null and never call Initialize.
				if (this.helpKeywords == null)
				{
					this.helpKeywords = new Dictionary<string, string>(10);
				}
				return this.helpKeywords;
			}
		}

		/// <summary>
		/// Gets the help keyword for the specified model element.
		/// </summary>
		/// <param name="modelElement">The model element for which to return a help keyword.</param>
		/// <returns>A string representing the keyword if one exists for the
		/// specified element, or an empty string if no keyword is found for this element.</returns>
		public virtual string GetHelpKeyword(ModelElement modelElement)
		{
			// Null is rejected before the index is touched, so a null argument never triggers
			// Initialize.
			if (modelElement == null)
			{
				throw new ArgumentNullException("modelElement");
			}

			// Initialize runs lazily, on the first lookup made while the field is still null.
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}

			string keyword;
			// The key is the full name of the runtime type. An element of type N.Foo is looked up
			// under "N.Foo", so a subclass does not inherit its base class's keyword.
			if (helpKeywords.TryGetValue(modelElement.GetType().FullName, out keyword))
			{
				return keyword;
			}

			// A missing key yields an empty string rather than null.
			return string.Empty;
		}

		/// <summary>
		/// Gets the help keyword for the specified domain role.
		/// </summary>
		/// <param name="domainRole">The domain role for which to return a help keyword.</param>
		/// <returns>A string representing the keyword if one exists for the
		/// specified domain role, or an empty string if no keyword is found for this element.</returns>
		public virtual string GetDomainRoleHelpKeyword(DomainRoleInfo domainRole)
		{
			if (domainRole == null)
			{
				throw new ArgumentNullException("domainRole");
			}

			if (this.helpKeywords == null)
			{
				this.Initialize();
			}

			string keyword;
			// The key is the relationship's implementation class name, a slash, and the role name.
			// Role "Source" of relationship N.Rel becomes "N.Rel/Source".
			if (helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "/" + domainRole.Name, out keyword))
			{
				return keyword;
			}

			return string.Empty;
		}

		/// <summary>
		/// Gets the help keyword for the specified domain property.
		/// </summary>
		/// <param name="domainProperty">The domain property for which to return a help keyword.</param>
		/// <returns>A string representing the keyword if one exists for the
		/// specified domain property, or an empty string if no keyword is found for this element.</returns>
		public virtual string GetDomainPropertyHelpKeyword(DomainPropertyInfo domainProperty)
		{
			if (domainProperty == null)
			{
				throw new ArgumentNullException("domainProperty");
			}

			if (this.helpKeywords == null)
			{
				this.Initialize();
			}

			string keyword;
			// The key is built from the owning class's full name, a slash, and the property name.
			// Property "Name" on N.Foo becomes "N.Foo/Name".
			if (helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "/" + domainProperty.Name, out keyword))
			{
				return keyword;
			}

			return string.Empty;
		}
	}
	#endregion
}
