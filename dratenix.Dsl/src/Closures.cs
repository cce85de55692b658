using System.Collections.Specialized;
using Microsoft.VisualStudio.Modeling;

namespace dratenix.Dsl
{
	#region dratenixDeleteClosure class
	/// <summary>
	/// The roles a delete follows: the players of the roles that propagate delete (the embedded
	/// persistent objects, root object, comments, properties and methods). Every other role player
	/// is answered with Never, so deleting one end of a reference link leaves the other end.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public class dratenixDeleteClosure : IElementVisitorFilter
	{
		private readonly HybridDictionary domainRoles = new HybridDictionary();

		public dratenixDeleteClosure()
		{
			domainRoles.Add(PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId, true);
			domainRoles.Add(PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId, true);
			domainRoles.Add(PersistentObjectModelHasComments.CommentDomainRoleId, true);
			domainRoles.Add(PersistentObjectBaseHasProperties.PropertyDomainRoleId, true);
			domainRoles.Add(PersistentObjectBaseHasMethods.MethodDomainRoleId, true);
		}

		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.DoNotCare;
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			if (targetDomainRole == null)
			{
				throw new global::System.ArgumentNullException("targetDomainRole");
			}
			return domainRoles.Contains(targetDomainRole.Id) ? VisitorFilterResult.DoNotCare : VisitorFilterResult.Never;
		}
	}
	#endregion

	#region dratenixCopyClosure class
	/// <summary>
	/// The roles a copy follows: those marked PropagatesCopy, the persistent objects and the root
	/// object of a copied model. Every other role is answered with Never.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public class dratenixCopyClosure : IElementVisitorFilter
	{
		private readonly HybridDictionary domainRoles = new HybridDictionary();

		public dratenixCopyClosure()
		{
			domainRoles.Add(PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId, true);
			domainRoles.Add(PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId, true);
		}

		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			if (sourceRoleInfo == null)
			{
				throw new global::System.ArgumentNullException("sourceRoleInfo");
			}
			return domainRoles.Contains(sourceRoleInfo.OppositeDomainRole.Id) ? VisitorFilterResult.DoNotCare : VisitorFilterResult.Never;
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			if (targetDomainRole == null)
			{
				throw new global::System.ArgumentNullException("targetDomainRole");
			}
			return domainRoles.Contains(targetDomainRole.Id) ? VisitorFilterResult.DoNotCare : VisitorFilterResult.Never;
		}
	}
	#endregion
}
