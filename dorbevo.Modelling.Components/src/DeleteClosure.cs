using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Walk filter for the delete closure. Deleting an element also deletes whatever plays the
	/// listed embedded roles: its ports, and the comments and components of a model.
	/// </summary>
	public class ComponentsDesignerDeleteClosureBase : IElementVisitorFilter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentsDesignerDeleteClosureBase"/> class.
		/// </summary>
		public ComponentsDesignerDeleteClosureBase()
		{
			// Add throws on a duplicate key, so each role id may be registered only once here.
			DomainRoles.Add(ComponentHasPorts.PortDomainRoleId, true);
			DomainRoles.Add(ComponentModelHasComments.CommentDomainRoleId, true);
			DomainRoles.Add(ComponentModelHasComponents.ComponentDomainRoleId, true);
		}
		/// <summary>
		/// Determines whether to follow a <see cref="DomainRelationshipInfo"/> from a given <see cref="ModelElement"/> to the <see cref="ElementLink"/>.
		/// </summary>
		/// <param name="walker">The current ElementWalker.</param>
		/// <param name="sourceElement">The ModelElement the ElementLink is attached to via domainRoleInfo.</param>
		/// <param name="sourceRoleInfo">The domain role being traced.</param>
		/// <param name="domainRelationshipInfo">The relationship being considered.</param>
		/// <param name="targetRelationship">The target ElementLink that the relationship ends at.</param>
		/// <returns><see cref="VisitorFilterResult"/>View if the target <see cref="ModelElement"/> relationship should be visited</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			// Every relationship is followed during delete, so the links attached to a deleted
			// element are always visited. Which role players go with them is limited by
			// ShouldVisitRolePlayer.
			return VisitorFilterResult.Yes;
		}
		/// <summary>
		/// Determines whether to follow a <see cref="DomainRoleInfo"/> from a given <see cref="ElementLink"/> to <see cref="ModelElement"/>.
		/// </summary>
		/// <param name="walker">The current ElementWalker.</param>
		/// <param name="sourceElement">The ModelElement the ElementLink is attached to via targetDomainRole.</param>
		/// <param name="elementLink">The ElementLink being considered.</param>
		/// <param name="targetDomainRole">The domain role being traced.</param>
		/// <param name="targetRolePlayer">The potential new target element.</param>
		/// <returns><see cref="VisitorFilterResult"/>View if the ElementLink target <see cref="ModelElement"/> should be visited</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			// The role id is read just below, so a null role is rejected with
			// ArgumentNullException.
			if (targetDomainRole == null)
			{
				throw new ArgumentNullException("targetDomainRole");
			}
			// Only the three roles registered in the constructor cascade. A target reached through
			// any other role, such as a Connection end or a Generalization end, is left to the
			// other chained filters.
			if (DomainRoles.Contains(targetDomainRole.Id))
			{
				return VisitorFilterResult.Yes;
			}
			else
			{
				return VisitorFilterResult.DoNotCare;
			}
		}
		
		
		/// <summary>
		/// Keyed by domain role Guid. The stored value is never read.
		/// </summary>
		private HybridDictionary domainRoles;
	
		private HybridDictionary DomainRoles
		{
			get
			{
				// Created lazily; the constructor's Add calls are what first trigger creation.
				if (domainRoles == null)
				{
					domainRoles = new HybridDictionary();
				}
				return domainRoles;
			}
		}
	}
	/// <summary>
	/// Concrete delete closure returned by the domain model; its behaviour comes entirely from the
	/// base class.
	/// </summary>
	[System.CLSCompliant(true)]
	public class ComponentsDesignerDeleteClosure : ComponentsDesignerDeleteClosureBase, IElementVisitorFilter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentsDesignerDeleteClosure"/> class.
		/// </summary>
		public ComponentsDesignerDeleteClosure()
			: base()
		{
		}
	}
}
