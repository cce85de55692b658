/*
 * Filters a delete walk over the model so it reaches only chosen role players. Every relationship
 * is visited, but the player at the far end of a link is visited only if the role it plays was
 * registered in the constructor. The constructor registers two roles: the comment role of
 * FlowGraphHasComments and the flow element role of ActorHasFlowElements. Registered roles sit in
 * a lazily created dictionary keyed by role Id.
 */
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using System;
using System.Collections.Specialized;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// The delete closure for the domain model Activity
	/// </summary>
	public class ActivityDeleteClosureBase : global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{
		/// <summary>
		/// Only key presence matters; the stored true values are never read.
		/// </summary>
		private HybridDictionary domainRoles;

		/// <summary>
		/// The constructor for the <see cref="global::dorbevo.Modelling.ActivityDiagram.ActivityDeleteClosureBase" /> class.
		/// </summary>
		public ActivityDeleteClosureBase() : base()
		{
			DomainRoles[global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.CommentDomainRoleId] = true;
			DomainRoles[global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.FlowElementDomainRoleId] = true;
		}
		/// <summary>
		/// Called on DR.CloseLinkAndRole, DR.CloseMatchingRolePlayers and DR.CloseAllRolePlayers.
		/// </summary>
		public virtual DslModeling::VisitorFilterResult ShouldVisitRelationship(DslModeling::ElementWalker walker, DslModeling::ModelElement sourceElement, DslModeling::DomainRoleInfo sourceRoleInfo, DslModeling::DomainRelationshipInfo domainRelationshipInfo, DslModeling::ElementLink targetRelationship)
		{
			// Returns Yes for every link, so all filtering happens in ShouldVisitRolePlayer.
			return DslModeling::VisitorFilterResult.Yes;
		}
		/// <summary>
		/// Called on DR.AllRolePlayers, DR.CloseAllRolePlayers.
		/// </summary>
		public virtual DslModeling::VisitorFilterResult ShouldVisitRolePlayer(DslModeling::ElementWalker walker, DslModeling::ModelElement sourceElement, DslModeling::ElementLink elementLink, DslModeling::DomainRoleInfo targetDomainRole, DslModeling::ModelElement targetRolePlayer)
		{
			if (targetDomainRole == null) {
				throw new ArgumentNullException("targetDomainRole");
			}
			// An unregistered role stops the walk there; for example, walking from a flow element
			// to its Actor returns No, so the actor is not visited.
			if (!this.DomainRoles.Contains(targetDomainRole.Id)) {
				return DslModeling::VisitorFilterResult.No;
			}
			return DslModeling::VisitorFilterResult.Yes;
		}
		/// <summary>
		/// HybridDictionary for DomainRoles. This dictionary is symmetric.
		/// </summary>
		private System.Collections.Specialized.HybridDictionary DomainRoles
		{
			get
			{
				// Created on first use, which is the constructor's first registration.
				if (this.domainRoles == null)
				{
					this.domainRoles = new System.Collections.Specialized.HybridDictionary();
				}
				return this.domainRoles;
			}
		}
	}
}
