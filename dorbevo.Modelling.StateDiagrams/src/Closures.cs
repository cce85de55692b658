using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// A walk filter that takes along the players of the given roles; for every other role it
	/// leaves the choice to the filters chained after it.
	/// </summary>
	public abstract class StateDiagramsClosureBase : IElementVisitorFilter
	{
		private readonly ICollection<Guid> domainRoles;

		protected StateDiagramsClosureBase(params Guid[] domainRoles)
		{
			this.domainRoles = domainRoles;
		}

		/// <summary>
		/// Links are not filtered here: which players come along is decided per role.
		/// </summary>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.DoNotCare;
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			if (targetDomainRole == null)
			{
				throw new ArgumentNullException("targetDomainRole");
			}
			return this.domainRoles.Contains(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}

	/// <summary>
	/// Copying a state graph copies its flow elements (the role that propagates copy).
	/// </summary>
	public class StateDiagramsCopyClosure : StateDiagramsClosureBase
	{
		public StateDiagramsCopyClosure()
			: base(StateGraphHasFlowElements.FlowElementDomainRoleId)
		{
		}
	}

	/// <summary>
	/// Deleting a state graph deletes its comments and flow elements (the roles that propagate
	/// delete).
	/// </summary>
	public class StateDiagramsDeleteClosure : StateDiagramsClosureBase
	{
		public StateDiagramsDeleteClosure()
			: base(StateGraphHasComments.CommentDomainRoleId, StateGraphHasFlowElements.FlowElementDomainRoleId)
		{
		}
	}
}
