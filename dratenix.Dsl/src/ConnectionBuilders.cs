using System;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

//This file contains static ConnectBuilder classes used for at design time to make connections.
namespace dratenix.Dsl
{
	#region ConnectAssociation ConnectBuilder

	/// <summary>
	/// Builder class used for at design time to make connections.
	/// </summary>
	public static class ConnectAssociation
	{

		#region Accept CanAcceptSource CanAcceptTarget CanAcceptSourceAndTarget

		/// <summary>
		/// ConnectAssociation CanAcceptSource.
		/// </summary>
		/// <param name="candidate">source</param>
		/// <returns>true, if successful</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			// A null candidate is rejected here rather than throwing, so the tool can query any
			// element under the pointer.
			if (candidate == null)
			{
				return false;
			}

			// Association accepts only PersistentObject at either end.
			if (candidate is PersistentObject)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// ConnectAssociation CanAcceptTarget.
		/// </summary>
		/// <param name="candidate">Target</param>
		/// <returns>true, if successful</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}

			if (candidate is PersistentObject)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// ConnectAssociation CanAcceptSourceAndTarget
		/// </summary>
		/// <param name="candidateSource">source</param>
		/// <param name="candidateTarget">target</param>
		/// <returns>true, if successful</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// A null source with a non-null target is treated as a caller error and throws; both
			// null simply returns false.
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}

				return false;
			}

			if (!CanAcceptSource(candidateSource))
			{
				return false;
			}

			// A null target means only the source is being checked, as when a drag starts, so a
			// valid source alone is accepted.
			if (candidateTarget == null)
			{
				return true;
			}

			// Association places no limit on duplicates or links to the same element, so any two
			// PersistentObjects can be joined, the same pair more than once.
			if ((candidateSource is PersistentObject)
				&& (candidateTarget is PersistentObject))
			{
				return true;
			}

			return false;
		}

		#region Connect
		/// <summary>
		/// Make a connection of type ConnectAssociation with the specified source and
		/// target ModelElements.
		/// </summary>
		/// <param name="source">source</param>
		/// <param name="target">target</param>
		/// <returns>ElementLink representing the connection.</returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			// When the check fails, the code falls through to the InvalidOperationException at the
			// end rather than returning null.
			if (CanAcceptSourceAndTarget(source, target))
			{
				// The type checks repeat those in CanAcceptSourceAndTarget so the casts in
				// ConnectSourceToTarget cannot fail.
				if (source is PersistentObject)
				{
					if (target is PersistentObject)
					{
						return ConnectSourceToTarget(source, target);
					}
				}
			}

			throw new InvalidOperationException();
		}
		#endregion

		#region ConnectSourceToTarget

		private static ElementLink ConnectSourceToTarget(ModelElement source, ModelElement target)
		{
			PersistentObject sourceE = (PersistentObject)source;
			PersistentObject targetE = (PersistentObject)target;
			var linkE = new Association(sourceE, targetE);
			// A unique name is set only when the link class has a name property; otherwise this
			// step is skipped.
			if (DomainClassInfo.HasNameProperty(linkE))
			{
				DomainClassInfo.SetUniqueName(linkE);
			}
			// The role names are set before SetAutoName, in case the automatic name is built from
			// them.
			linkE.SetAutoSourceRoleName();
			linkE.SetAutoTargetRoleName();
			linkE.SetAutoName();
			return linkE;
		}

		#endregion

		#endregion
	}
	#endregion //ConnectAssociation ConnectBuilder
	#region ConnectGeneralization ConnectBuilder

	/// <summary>
	/// Builder class used for at design time to make connections.
	/// </summary>
	public static class ConnectGeneralization
	{

		#region Accept CanAcceptSource CanAcceptTarget CanAcceptSourceAndTarget

		/// <summary>
		/// ConnectGeneralization CanAcceptSource.
		/// </summary>
		/// <param name="candidate">source</param>
		/// <returns>true, if successful</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}

			// Generalization accepts only PersistentObject at each end.
			if (candidate is PersistentObject)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// ConnectGeneralization CanAcceptTarget.
		/// </summary>
		/// <param name="candidate">Target</param>
		/// <returns>true, if successful</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}

			if (candidate is PersistentObject)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// ConnectGeneralization CanAcceptSourceAndTarget
		/// </summary>
		/// <param name="candidateSource">source</param>
		/// <param name="candidateTarget">target</param>
		/// <returns>true, if successful</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}

				return false;
			}

			if (!CanAcceptSource(candidateSource))
			{
				return false;
			}

			if (candidateTarget == null)
			{
				return true;
			}

			// Each target may have at most one superclass link, and a pair may be linked only
			// once.
			if ((candidateSource is PersistentObject)
				&& (candidateTarget is PersistentObject))
			{
				// Reject a target that already has a superclass link
				PersistentObject targetAsPersistentObject = candidateTarget as PersistentObject;
				// The null test here cannot be true after the is check; the real rule is that a
				// target with an existing superclass link is refused.
				if (targetAsPersistentObject == null || Generalization.GetLinkToSuperclass(targetAsPersistentObject) != null)
				{
					return false;
				}
				// Reject a second link between the same pair
				PersistentObject sourceAsPersistentObject = candidateSource as PersistentObject;

				// This second check matters only when GetLinkToSuperclass allows the target; a
				// repeated pair is refused here.
				if (targetAsPersistentObject == null || sourceAsPersistentObject == null ||
					Generalization.GetLinks(sourceAsPersistentObject, targetAsPersistentObject).Count > 0)
				{
					return false;
				}
				return true;
			}

			return false;
		}

		#region Connect
		/// <summary>
		/// Make a connection of type ConnectGeneralization with the specified source and
		/// target ModelElements.
		/// </summary>
		/// <param name="source">source</param>
		/// <param name="target">target</param>
		/// <returns>ElementLink representing the connection.</returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			// Connect runs the same rules as the check, so a second superclass link for a target
			// throws InvalidOperationException.
			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is PersistentObject)
				{
					if (target is PersistentObject)
					{
						var sourceE = (PersistentObject)source;
						var targetE = (PersistentObject)target;
						// Unlike Association and Containment, no automatic role names or link name
						// are set here.
						var linkE = new Generalization(sourceE, targetE);
						if (DomainClassInfo.HasNameProperty(linkE))
						{
							DomainClassInfo.SetUniqueName(linkE);
						}

						return linkE;
					}
				}
			}

			throw new InvalidOperationException();
		}

		#endregion

		#endregion

	}
	#endregion //ConnectGeneralization ConnectBuilder
	#region ConnectCommentsReferenceTypes ConnectBuilder

	/// <summary>
	/// Builder class used for at design time to make connections.
	/// </summary>
	public static class ConnectCommentsReferenceTypes
	{

		#region Accept CanAcceptSource CanAcceptTarget CanAcceptSourceAndTarget

		/// <summary>
		/// ConnectCommentsReferenceTypes CanAcceptSource.
		/// </summary>
		/// <param name="candidate">source</param>
		/// <returns>true, if successful</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}

			// Only a Comment can be the source of a comment link.
			if (candidate is Comment)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// ConnectCommentsReferenceTypes CanAcceptTarget.
		/// </summary>
		/// <param name="candidate">Target</param>
		/// <returns>true, if successful</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}

			// The target may be any PersistentObjectBase, a wider type than the PersistentObject
			// used by Association and Generalization.
			if (candidate is PersistentObjectBase)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// ConnectCommentsReferenceTypes CanAcceptSourceAndTarget
		/// </summary>
		/// <param name="candidateSource">source</param>
		/// <param name="candidateTarget">target</param>
		/// <returns>true, if successful</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}

				return false;
			}

			if (!CanAcceptSource(candidateSource))
			{
				return false;
			}

			if (candidateTarget == null)
			{
				return true;
			}

			// A comment may point at many elements, but at each element only once.
			if ((candidateSource is Comment)
				&& (candidateTarget is PersistentObjectBase))
			{
				// Reject a second link between the same comment and element
				PersistentObjectBase targetAsPersistentObjectBase = candidateTarget as PersistentObjectBase;
				Comment sourceAsComment = candidateSource as Comment;

				// Any existing link between this comment and this element blocks a second one.
				if (targetAsPersistentObjectBase == null || sourceAsComment == null ||
					CommentsReferencePersistentObjectBases.GetLinks(sourceAsComment, targetAsPersistentObjectBase).Count > 0)
				{
					return false;
				}
				return true;
			}

			return false;
		}

		#region Connect
		/// <summary>
		/// Make a connection of type ConnectCommentsReferenceTypes with the specified source and
		/// target ModelElements.
		/// </summary>
		/// <param name="source">source</param>
		/// <param name="target">target</param>
		/// <returns>ElementLink representing the connection.</returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is Comment)
				{
					if (target is PersistentObjectBase)
					{
						var sourceE = (Comment)source;
						var targetE = (PersistentObjectBase)target;
						// No automatic role names or link name are set for a comment link; the
						// unique name below is set only if the link type has a name property.
						var linkE = new CommentsReferencePersistentObjectBases(sourceE, targetE);
						if (DomainClassInfo.HasNameProperty(linkE))
						{
							DomainClassInfo.SetUniqueName(linkE);
						}

						return linkE;
					}
				}
			}

			throw new InvalidOperationException();
		}

		#endregion

		#endregion

	}
	#endregion //ConnectCommentsReferenceTypes ConnectBuilder
	#region ConnectContainment ConnectBuilder

	/// <summary>
	/// Builder class used for at design time to make connections.
	/// </summary>
	public static class ConnectContainment
	{

		#region Accept CanAcceptSource CanAcceptTarget CanAcceptSourceAndTarget

		/// <summary>
		/// ConnectContainment CanAcceptSource.
		/// </summary>
		/// <param name="candidate">source</param>
		/// <returns>true, if successful</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}

			// The container may be any PersistentObjectBase, while the contained element must be a
			// PersistentObject.
			if (candidate is PersistentObjectBase)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// ConnectContainment CanAcceptTarget.
		/// </summary>
		/// <param name="candidate">Target</param>
		/// <returns>true, if successful</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}

			if (candidate is PersistentObject)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// ConnectContainment CanAcceptSourceAndTarget
		/// </summary>
		/// <param name="candidateSource">source</param>
		/// <param name="candidateTarget">target</param>
		/// <returns>true, if successful</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}

				return false;
			}

			if (!CanAcceptSource(candidateSource))
			{
				return false;
			}

			if (candidateTarget == null)
			{
				return true;
			}

			// Containment places no duplicate or single-parent check here, so the same pair can be
			// joined more than once.
			if ((candidateSource is PersistentObjectBase)
				&& (candidateTarget is PersistentObject))
			{
				return true;
			}

			return false;
		}

		#region Connect
		/// <summary>
		/// Make a connection of type ConnectContainment with the specified source and
		/// target ModelElements.
		/// </summary>
		/// <param name="source">source</param>
		/// <param name="target">target</param>
		/// <returns>ElementLink representing the connection.</returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			// A failed check ends in InvalidOperationException, never in a null return.
			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is PersistentObjectBase)
				{
					if (target is PersistentObject)
					{
						return ConnectSourceToTarget(source, target);
					}
				}
			}

			throw new InvalidOperationException();
		}
		#endregion

		#region ConnectSourceToTarget

		private static ElementLink ConnectSourceToTarget(ModelElement source, ModelElement target)
		{
			PersistentObjectBase sourceE = (PersistentObjectBase)source;
			PersistentObject targetE = (PersistentObject)target;
			var linkE = new Containment(sourceE, targetE);
			if (DomainClassInfo.HasNameProperty(linkE))
			{
				DomainClassInfo.SetUniqueName(linkE);
			}
			// Role names are set before the link name, as in Association, in case the name uses
			// them.
			linkE.SetAutoSourceRoleName();
			linkE.SetAutoTargetRoleName();
			linkE.SetAutoName();
			return linkE;
		}

		#endregion

		#endregion

	}
	#endregion //ConnectContainment ConnectBuilder
}
