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
	/// Walk filter for the copy closure. Its role set is never filled, so every relationship and
	/// role player gets DoNotCare and the copy is decided by the other filters chained after it.
	/// </summary>
	public class ComponentsDesignerCopyClosureBase : IElementVisitorFilter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentsDesignerCopyClosureBase"/> class.
		/// </summary>
		public ComponentsDesignerCopyClosureBase()
		{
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
			// The role id is read just below, so a null role is rejected up front instead of
			// surfacing as a NullReferenceException.
			if (sourceRoleInfo == null)
			{
				throw new ArgumentNullException("sourceRoleInfo");
			}
			// A listed role forces the walker to follow the link. Anything else is left to the
			// other filters in the chain.
			if (DomainRoles.Contains(sourceRoleInfo.Id))
			{
				return VisitorFilterResult.Yes;
			}
			else
			{
				return VisitorFilterResult.DoNotCare;
			}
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
			// Same null guard as the relationship check, since the role id is read next.
			if (targetDomainRole == null)
			{
				throw new ArgumentNullException("targetDomainRole");
			}
			// Only listed target roles pull the role player into the copy. Others return DoNotCare
			// rather than No, so a later filter in the chain can still include them.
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
		/// Keyed by domain role Guid. The value stored with each key is never read; only membership
		/// matters.
		/// </summary>
		private HybridDictionary domainRoles;
	
		private HybridDictionary DomainRoles
		{
			get
			{
				// Created on first use, so the property never returns null even when no roles are
				// registered.
				if (domainRoles == null)
				{
					domainRoles = new HybridDictionary();
				}
				return domainRoles;
			}
		}
	}
	/// <summary>
	/// The concrete closure handed out by the domain model. It adds nothing to the base, so role
	/// lists are changed in the base class.
	/// </summary>
	[System.CLSCompliant(true)]
	public class ComponentsDesignerCopyClosure : ComponentsDesignerCopyClosureBase, IElementVisitorFilter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentsDesignerCopyClosure"/> class.
		/// </summary>
		public ComponentsDesignerCopyClosure()
			: base()
		{
		}
	}
}
