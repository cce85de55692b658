using System;
using Microsoft.VisualStudio.Modeling;
using System.Collections.Generic;

namespace dorbevo.Modelling.StateDiagrams
{
	#region StateDiagramsHelpKeywordHelperBase
/// <summary>
/// Keywords are looked up by string key. An element uses its type's full name. A role uses
/// "&lt;relationship class full name&gt;/&lt;role name&gt;". A property uses "&lt;class full
/// name&gt;/&lt;property name&gt;".
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
public abstract class StateDiagramsHelpKeywordHelperBase
{
	private Dictionary<String, String> helpKeywords;

	/// <summary>
	/// Initializes a new instance of the StateDiagramsHelpKeywordHelperBase class
	/// </summary>
	protected StateDiagramsHelpKeywordHelperBase()
	{
	}

	// This method is declared virtual because it is intended that it may
	// be modified by the user in order to support new help scenarios.
	protected virtual void Initialize()
	{
		// Starts with an empty table. A derived Initialize is where entries get added.
		this.helpKeywords = new Dictionary<string, string>(0);
	}

	/// <summary>
	/// A hashTable of help keywords used by the Visualization and Modeling Framework
	/// to launch external help for this domain specific language.
	/// </summary>
	protected IDictionary<String, String> HelpKeywords
	{
		// Creates the table with capacity 10 when none exists yet. Initialize is not called here.
		get
		{
			if (this.helpKeywords == null)
			{
				this.helpKeywords = new Dictionary<String, String>(10);
			}
			return this.helpKeywords;
		}
	}

	/// <summary>
    /// Provides help keywords used by the Visualization and Modeling Framework
    /// to launch external help for this domain specific language.
	/// </summary>
	/// <param name="modelElement">The model element that we are requesting help keywords for.</param>
	/// <returns>
	/// A string value denoting help keyword. Returns String.Empty if
	/// the model element doesn't have a help keyword.
	/// </returns>
	public virtual string GetHelpKeyword(ModelElement modelElement)
	{
		if (modelElement == null) { throw new ArgumentNullException("modelElement"); }

		// Initialize runs only while the table is null. If HelpKeywords was used first, Initialize
		// is never called.
		if (this.helpKeywords == null)
		{
			this.Initialize();
		}

		string helpKeyword;
		// The key is the runtime type, so an instance of a subclass does not find its base class's
		// keyword.
		if (this.helpKeywords.TryGetValue(modelElement.GetType().FullName, out helpKeyword))
		{
			return helpKeyword;
		}
		return String.Empty;
	}

	/// <summary>
    /// Provides help keywords used by the Visualization and Modeling Framework
    /// to launch external help for this domain specific language.
	/// </summary>
	/// <param name="domainRole">The domain role that we are requesting help keywords for.</param>
	/// <returns>
	/// A string value denoting help keyword. Returns String.Empty if
	/// the model element doesn't have a help keyword.
	/// </returns>
	public virtual string GetDomainRoleHelpKeyword(DomainRoleInfo domainRole)
	{
		if (domainRole == null) { throw new ArgumentNullException("domainRole"); }

		if (this.helpKeywords == null)
		{
			this.Initialize();
		}

		string helpKeyword;
		// Example: role "Source" of relationship class "N.Flow" gives the key "N.Flow/Source".
		if (this.helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "/" + domainRole.Name, out helpKeyword))
		{
			return helpKeyword;
		}
		return String.Empty;
	}

	/// <summary>
    /// Provides help keywords used by the Visualization and Modeling Framework
    /// to launch external help for this domain specific language.
	/// </summary>
	/// <param name="domainProperty">The domain property that we are requesting help keywords for.</param>
	/// <returns>
	/// A string value denoting help keyword. Returns String.Empty if
	/// the model element doesn't have a help keyword.
	/// </returns>
	public virtual string GetDomainPropertyHelpKeyword(DomainPropertyInfo domainProperty)
	{
		if (domainProperty == null) { throw new ArgumentNullException("domainProperty"); }

		if (this.helpKeywords == null)
		{
			this.Initialize();
		}

		string helpKeyword;
		// Example: property "Name" of class "N.State" gives the key "N.State/Name".
		if (this.helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "/" + domainProperty.Name, out helpKeyword))
		{
			return helpKeyword;
		}
		return String.Empty;
	}
}

[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
public class StateDiagramsHelpKeywordHelper : StateDiagramsHelpKeywordHelperBase
{
	#region Constructor and Singleton support
	/// <summary>
	/// Initializes a new instance of the StateDiagramsHelpKeywordHelper class
	/// </summary>
	protected StateDiagramsHelpKeywordHelper()
	{
	}

	public static StateDiagramsHelpKeywordHelper Instance { get { return null; } }
	#endregion
}
#endregion
}
