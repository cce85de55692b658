#pragma warning disable 1591

namespace dorbevo.Modelling.UseCases
{
	using global::System;
	using global::System.Collections.Specialized;
	using global::System.ComponentModel;
	using global::Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// DomainRelationshipInfo: ModelHasElements
	/// DomainRelationshipInfo: ModelHasComments
	/// </summary>
	public class UseCasesDeleteClosureBase : IElementVisitorFilter
	{
		#region DomainRoles maintenance

		/// <summary>
		/// Created on first use by the DomainRoles property, so always read it through that
		/// property rather than this field.
		/// </summary>
		private HybridDictionary domainRoles;

		/// <summary>
		/// Table of DomainRoles that this visitor filter will navigate.
		/// </summary>
		private HybridDictionary DomainRoles
		{
			get
			{
				// Lazy creation means a derived filter can register roles before or after this
				// constructor runs and still find a table to add to.
				if (domainRoles == null)
				{
					domainRoles = new HybridDictionary();
				}
				return domainRoles;
			}
		}

		#endregion

		/// <summary>
		/// Constructor invoked when the filter instance is created.
		/// </summary>
		public UseCasesDeleteClosureBase()
		{
			// A role player reached through the UseCaseElement role of ModelHasElements is
			// followed, so deleting a model also deletes the elements it holds.
			DomainRoles.Add(ModelHasElements.UseCaseElementDomainRoleId, true);
			// Comments held by the model are followed the same way; adding the same role Id twice
			// would make HybridDictionary.Add throw.
			DomainRoles.Add(ModelHasComments.CommentDomainRoleId, true);
		}

		#region IElementVisitorFilter required implementation

		/// <summary>
		/// Indicates whether the specified ElementLink should be visited by the
		/// ElementWalker being directed by this filter.
		/// </summary>
		/// <param name="walker">The ElementWalker instance requesting a filter decision.</param>
		/// <param name="sourceElement">This is the element at the source of the relationship.</param>
		/// <param name="sourceRoleInfo">This is the role played by the sourceElement in the targetRelationship.</param>
		/// <param name="domainRelationshipInfo">This is the meta-model relationship joining the two elements.</param>
		/// <param name="targetRelationship">This is the elementLink which the walker may next visit, if this method returns VisitorFilterResult.Yes.</param>
		/// <returns>Always VisitorFilterResult.Yes.</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			// Visit the TargetRelationship if we don't mind looking at this relationship.
			return VisitorFilterResult.Yes;
		}

		/// <summary>
		/// Indicates whether the role player at the end of the specified ElementLink should be visited by the
		/// ElementWalker being directed by this filter.
		/// </summary>
		/// <param name="walker">The ElementWalker instance requesting a filter decision.</param>
		/// <param name="sourceElement">This is the element at the source of the relationship.</param>
		/// <param name="elementLink">This is the elementLink joining the two elements.</param>
		/// <param name="targetDomainRole">This is the role played by the TargetRolePlayer in the ElementLink. </param>
		/// <param name="targetRolePlayer">This is the element that the walker might visit next, if this method returns VisitorFilterResult.Yes.</param>
		/// <returns>VisitorFilterResult.Yes if the target role is registered in this filter, otherwise VisitorFilterResult.DoNotCare.</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			// A null role fails here with ArgumentNullException instead of as a
			// NullReferenceException on the Id lookup below.
			if (targetDomainRole == null)
			{
				throw new ArgumentNullException("targetDomainRole");
			}
			// Visit the rolePlayer if we don't mind looking at this relationship.
			if (DomainRoles.Contains(targetDomainRole.Id))
			{
				// Only roles registered in the constructor answer Yes; membership depends on the
				// key alone, and the stored true value is never read.
				return VisitorFilterResult.Yes;
			}
			// DoNotCare leaves the decision to other filters or to the walker's default instead of
			// forbidding the visit.
			return VisitorFilterResult.DoNotCare;
		}

		#endregion
	}

	/// <summary>
	/// DomainRelationshipInfo: ModelHasElements
	/// DomainRelationshipInfo: ModelHasComments
	/// </summary>
	[CLSCompliant(true)]
	public class UseCasesDeleteClosure : UseCasesDeleteClosureBase, IElementVisitorFilter
	{
		#region Constructor
		/// <summary>
		/// Constructor invoked when the filter instance is created.
		/// </summary>
		public UseCasesDeleteClosure()
			:
			base()
		{
		}
		#endregion
	}



	/// <summary>
	/// Visitor filter used when elements are copied; no relationships are registered for navigation.
	/// </summary>
	public class UseCasesCopyClosureBase : IElementVisitorFilter
	{
		#region DomainRoles maintenance

		/// <summary>
		/// Nothing is ever added to this table, so every lookup against it misses.
		/// </summary>
		private HybridDictionary domainRoles;

		/// <summary>
		/// Table of DomainRoles that this visitor filter will navigate.
		/// </summary>
		private HybridDictionary DomainRoles
		{
			get
			{
				// Created on first use; with no registrations it stays empty.
				if (domainRoles == null)
				{
					domainRoles = new HybridDictionary();
				}
				return domainRoles;
			}
		}

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor invoked when the filter instance is created.
		/// </summary>
		public UseCasesCopyClosureBase()
		{
		}
		#endregion

		#region IElementVisitorFilter required implementation

		/// <summary>
		/// Indicates whether the specified ElementLink should be visited by the
		/// ElementWalker being directed by this filter.
		/// </summary>
		/// <param name="walker">The ElementWalker instance requesting a filter decision.</param>
		/// <param name="sourceElement">This is the element at the source of the relationship.</param>
		/// <param name="sourceRoleInfo">This is the role played by the sourceElement in the targetRelationship.</param>
		/// <param name="domainRelationshipInfo">This is the meta-model relationship joining the two elements.</param>
		/// <param name="targetRelationship">This is the elementLink which the walker may next visit, if this method returns VisitorFilterResult.Yes.</param>
		/// <returns>VisitorFilterResult.Yes if the source role is registered in this filter, otherwise VisitorFilterResult.DoNotCare.</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			// Checked before the lookup so a null role gives ArgumentNullException naming the
			// parameter.
			if (sourceRoleInfo == null)
			{
				throw new ArgumentNullException("sourceRoleInfo");
			}
			// Visit the TargetRelationship if we don't mind looking at this relationship.
			if (DomainRoles.Contains(sourceRoleInfo.Id))
			{
				// Unlike the delete filter, which answers Yes for every link, the copy filter also
				// gates links by the source role.
				return VisitorFilterResult.Yes;
			}
			// With an empty table every link gets DoNotCare, so a copy follows no relationship
			// because of this filter.
			return VisitorFilterResult.DoNotCare;
		}

		/// <summary>
		/// Indicates whether the role player at the end of the specified ElementLink should be visited by the
		/// ElementWalker being directed by this filter.
		/// </summary>
		/// <param name="walker">The ElementWalker instance requesting a filter decision.</param>
		/// <param name="sourceElement">This is the element at the source of the relationship.</param>
		/// <param name="elementLink">This is the elementLink joining the two elements.</param>
		/// <param name="targetDomainRole">This is the role played by the TargetRolePlayer in the ElementLink. </param>
		/// <param name="targetRolePlayer">This is the element that the walker might visit next, if this method returns VisitorFilterResult.Yes.</param>
		/// <returns>VisitorFilterResult.Yes if the target role is registered in this filter, otherwise VisitorFilterResult.DoNotCare.</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			// Same null guard as the delete filter, keeping the two filters consistent for
			// callers.
			if (targetDomainRole == null)
			{
				throw new ArgumentNullException("targetDomainRole");
			}
			// Visit the rolePlayer if we don't mind looking at this relationship.
			if (DomainRoles.Contains(targetDomainRole.Id))
			{
				// Yes can be returned only after a role Id has been added to DomainRoles.
				return VisitorFilterResult.Yes;
			}
			// Because no role is ever registered, this is the result for every role player.
			return VisitorFilterResult.DoNotCare;
		}

		#endregion
	}

	/// <summary>
	/// Visitor filter used when elements are copied.
	/// </summary>
	[CLSCompliant(true)]
	public class UseCasesCopyClosure : UseCasesCopyClosureBase, IElementVisitorFilter
	{
		#region Constructor
		/// <summary>
		/// Constructor invoked when the filter instance is created.
		/// </summary>
		public UseCasesCopyClosure()
			: base()
		{
		}
		#endregion
	}
}
#pragma warning restore 1591
