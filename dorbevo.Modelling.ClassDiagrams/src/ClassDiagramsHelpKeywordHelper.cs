using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region ClassDiagramsHelpKeywordHelperBase
	/// <summary>
	/// Base class for <see cref="ClassDiagramsHelpKeywordHelper"/>.
	/// </summary>
	/// <remarks>
	/// This class holds the backing fields and the help resolution code used by
	/// the <see cref="ClassDiagramsHelpKeywordHelper"/>.
	/// </remarks>
	public abstract class ClassDiagramsHelpKeywordHelperBase
	{
		/// <summary>
		/// This stays null until Initialize or the HelpKeywords getter first runs. The lookup
		/// methods test this field to decide whether to call Initialize.
		/// </summary>
		private Dictionary< string, string > helpKeywords;

		/// <summary>
		/// Create an instance of this helper.
		/// </summary>
		protected ClassDiagramsHelpKeywordHelperBase()
		{
		}

		/// <summary>
		/// Initialize the current instance of the helper class.  This method will be called
		/// by the GetHelpKeyword() method if no help keywords have been set up yet.
		/// </summary>
		protected virtual void Initialize()
		{
			// This replaces any existing dictionary. An override that adds entries must call this
			// base method first, or entries added before it are lost.
			this.helpKeywords = new Dictionary< string, string >();
		}

		/// <summary>
		/// String collection of help keywords, mapped to the DomainClass implementation that each
		/// one is associated with.
		/// </summary>
		protected IDictionary< string, string > HelpKeywords
		{
			get
			{
				if( this.helpKeywords == null )
				{
					// Reading HelpKeywords also creates the dictionary. Once entries are added
					// through it before any lookup, the lookups never call Initialize.
					this.helpKeywords = new Dictionary< string, string >( 10 );
				}
				return this.helpKeywords;
			}
		}

		/// <summary>
		/// Return the help keyword for the given modelElement instance.  This implementation
		/// looks for the type name of the element in the mapping of help keywords.
		/// </summary>
		/// <param name="modelElement">Indicates a class for which help keywords are wanted.</param>
		/// <returns>Help keyword matching the modelElement, or an empty string if no match found.</returns>
		public virtual string GetHelpKeyword( ModelElement modelElement )
		{
			if( modelElement == null )
			{
				throw new ArgumentNullException( "modelElement" );
			}

			if( this.helpKeywords == null )
			{
				Initialize();
			}

			string helpKeyword;
			// The key is the element's runtime full type name. An element of a derived class does
			// not match an entry for its base class.
			if( this.helpKeywords.TryGetValue( modelElement.GetType().FullName, out helpKeyword ) )
			{
				return helpKeyword;
			}
			else
			{
				// When no entry matches, the result is an empty string, never null.
				return String.Empty;
			}
		}

		/// <summary>
		/// Return the help keyword for the domain role, indicated by the given DomainRoleInfo instance.
		/// This implementation gets the className from the role's DomainRelationship and combines it
		/// with the role name.  Used by the Properties Window shell to get help.
		/// </summary>
		/// <param name="domainRole">Indicates a domain role for which help keywords are wanted.</param>
		/// <returns>Help keyword matching the domainRole, or an empty string if no match found.</returns>
		public virtual string GetDomainRoleHelpKeyword( DomainRoleInfo domainRole )
		{
			if( domainRole == null )
			{
				throw new ArgumentNullException( "domainRole" );
			}

			if( this.helpKeywords == null )
			{
				Initialize();
			}

			// The key is the relationship's full class name, a slash, then the role name. For
			// example, class "Ns.Rel" with role "Source" gives "Ns.Rel/Source".
			string helpKeyword;
			// Combine the DomainRelationship classname and the property name to
			// match the compound naming used for the help topics for domain roles.
			if( this.helpKeywords.TryGetValue( domainRole.DomainRelationship.ImplementationClass.FullName + "/" + domainRole.Name, out helpKeyword ) )
			{
				return helpKeyword;
			}
			else
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Return the help keyword for the domain property, indicated by the given DomainPropertyInfo instance.
		/// This implementation gets the className from the property's DomainClass, and combines it with the DomainProperty
		/// Name to get a unique key.  Used by the Properties Window shell to get help.
		/// </summary>
		/// <param name="domainProperty">Indicates a domain property for which help keywords are wanted.</param>
		/// <returns>Help keyword matching the domainProperty, or an empty string if no match found.</returns>
		public virtual string GetDomainPropertyHelpKeyword( DomainPropertyInfo domainProperty )
		{
			if( domainProperty == null )
			{
				throw new ArgumentNullException( "domainProperty" );
			}

			if( this.helpKeywords == null )
			{
				Initialize();
			}

			// Properties are keyed by their declaring domain class. A property "Name" declared on
			// "Ns.Cls" gives "Ns.Cls/Name", even when it is read on a derived class.
			string helpKeyword;
			// Combine the DomainClass classname and the property name to
			// match the compound naming used for the help topics for domain properties.
			if( this.helpKeywords.TryGetValue( domainProperty.DomainClass.ImplementationClass.FullName + "/" + domainProperty.Name, out helpKeyword ) )
			{
				return helpKeyword;
			}
			else
			{
				return String.Empty;
			}
		}
	}
	#endregion

	#region ClassDiagramsHelpKeywordHelper
	/// <summary>
	/// Implementation of the pluggable help keyword providers.  This class can be used to resolve
	/// help for individual model elements.
	/// </summary>
   public class ClassDiagramsHelpKeywordHelper : ClassDiagramsHelpKeywordHelperBase
   {
		/// <summary>
		/// Create an instance of this helper.
		/// </summary>
		protected ClassDiagramsHelpKeywordHelper()
		{
		}

		/// <summary>
		/// Instance of the help provider; none is provided, so this returns null.
		/// </summary>
		public static ClassDiagramsHelpKeywordHelper Instance
		{
			// This always returns null, so callers must check the result before calling any lookup
			// method on it.
			get
			{
				return null;
			}
		}
   }
	#endregion
}
