using System;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// AddRule that calls FixUpDiagram whenever a ModelElement is added.
	/// </summary>
	[RuleOn(typeof(ObjectFlow), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(ObjectInState), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Flow), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(MergeBranch), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(CommentReferencesSubjects), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(StartPoint), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Synchronization), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Task), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(EndPoint), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Comment), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Actor), FireTime = TimeToFire.TopLevelCommit, Priority = 300010, InitiallyDisabled = true)]
	internal sealed class FixUpDiagram : AddRule
	{
		/// <summary>
		/// ElementAdded event was raised.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			// Runs at top-level commit, after the whole transaction, so parents and links added in
			// the same transaction already exist. Each rule starts disabled and must be enabled
			// before it fires.
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			ModelElement element = e.ModelElement;
			// An element added and then deleted within the same transaction still raises this
			// rule, so it is skipped here.
			if (element.IsDeleted)
			{
				return;
			}
			ModelElement root;

			// Links are checked first. A relationship's parent is derived from the shapes at its
			// ends rather than from a model property.
			if (element is ElementLink)
			{
				root = FixUpDiagram.GetParentForRelationship((ElementLink)element);
			}
			else if (element is ObjectInState)
			{
				root = FixUpDiagram.GetParentForObjectInState((ObjectInState)element);
			}
			else if (element is Task)
			{
				root = FixUpDiagram.GetParentForTask((Task)element);
			}
			else if (element is StartPoint)
			{
				root = FixUpDiagram.GetParentForStartPoint((StartPoint)element);
			}
			else if (element is Synchronization)
			{
				root = FixUpDiagram.GetParentForSynchronization((Synchronization)element);
			}
			else if (element is MergeBranch)
			{
				root = FixUpDiagram.GetParentForMergeBranch((MergeBranch)element);
			}
			else if (element is EndPoint)
			{
				root = FixUpDiagram.GetParentForEndPoint((EndPoint)element);
			}
			else if (element is Comment)
			{
				root = FixUpDiagram.GetParentForComment((Comment)element);
			}
			else if (element is Actor)
			{
				root = FixUpDiagram.GetParentForActor((Actor)element);
			}
			else
			{
				root = null;
			}
			// Elements without a resolvable parent get no shape from this rule. Examples are a
			// flow element with no Actor, or a link whose ends have no shapes.
			if (root != null)
			{
				Diagram.FixUpDiagram(root, element);
			}
		}

		/// <summary>
		/// Determine the correct parent shape for an instance of Task in this
		/// diagram.
		/// </summary>
		/// <param name="root">The model instance of Task to be laid out.</param>
		public static Actor GetParentForTask(FlowElement root)
		{
			// Flow elements are placed inside their Actor's swimlane. When the Actor is null, the
			// caller adds no shape.
			Actor parent = root.Actor;
			if (parent == null)
			{
				return null;
			}
			return parent;
		}

		/// <summary>
		/// Determine the correct parent shape for an instance of Comment in this
		/// diagram.
		/// </summary>
		/// <param name="root">The model instance of Comment to be laid out.</param>
		public static FlowGraph GetParentForComment(Comment root)
		{
			FlowGraph parent = root.FlowGraph;
			if (parent == null)
			{
				return null;
			}
			return parent;
		}

		/// <summary>
		/// Determine the correct parent shape for an instance of MergeBranch in this
		/// diagram.
		/// </summary>
		/// <param name="root">The model instance of MergeBranch to be laid out.</param>
		public static Actor GetParentForMergeBranch(FlowElement root)
		{
			Actor parent = root.Actor;
			if (parent == null)
			{
				return null;
			}
			return parent;
		}

		/// <summary>
		/// Determine the correct parent shape for an instance of EndPoint in this
		/// diagram.
		/// </summary>
		/// <param name="root">The model instance of EndPoint to be laid out.</param>
		public static Actor GetParentForEndPoint(FlowElement root)
		{
			Actor parent = root.Actor;
			if (parent == null)
			{
				return null;
			}
			return parent;
		}

		/// <summary>
		/// Determine the correct parent shape for an instance of StartPoint in this
		/// diagram.
		/// </summary>
		/// <param name="root">The model instance of StartPoint to be laid out.</param>
		public static Actor GetParentForStartPoint(FlowElement root)
		{
			Actor parent = root.Actor;
			if (parent == null)
			{
				return null;
			}
			return parent;
		}

		/// <summary>
		/// Determine the correct parent shape for an instance of Synchronization in this
		/// diagram.
		/// </summary>
		/// <param name="root">The model instance of Synchronization to be laid out.</param>
		public static Actor GetParentForSynchronization(FlowElement root)
		{
			Actor parent = root.Actor;
			if (parent == null)
			{
				return null;
			}
			return parent;
		}

		/// <summary>
		/// Determine the correct parent shape for an instance of Actor in this
		/// diagram.
		/// </summary>
		/// <param name="root">The model instance of Actor to be laid out.</param>
		public static FlowGraph GetParentForActor(Actor root)
		{
			FlowGraph parent = root.FlowGraph;
			if (parent == null)
			{
				return null;
			}
			return parent;
		}

		/// <summary>
		/// Determine the correct parent shape for an instance of ObjectInState in this
		/// diagram.
		/// </summary>
		/// <param name="root">The model instance of ObjectInState to be laid out.</param>
		public static Actor GetParentForObjectInState(FlowElement root)
		{
			Actor parent = root.Actor;
			if (parent == null)
			{
				return null;
			}
			return parent;
		}

		/// <summary>
		/// Finds the nearest common ancestor of the two end shapes, then moves up to the first
		/// Diagram or swimlane. Example: two tasks in lane A give lane A. A task in lane A and one
		/// in lane B share only the diagram, so the diagram is the parent.
		/// </summary>
		private static ModelElement GetParentForRelationship(ElementLink elementLink)
		{
			ReadOnlyCollection<ModelElement> linkedElements = elementLink.LinkedElements;
			if (linkedElements.Count == 2)
			{
				// A link may directly connect presentation elements. Otherwise the first shape of
				// each linked element is used, on whatever diagram that shape appears.
				ShapeElement sourceShapeElement = linkedElements[0] as ShapeElement;
				ShapeElement targetShapeElement = linkedElements[1] as ShapeElement;
				if (sourceShapeElement == null)
				{
					foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(linkedElements[0]))
					{
						ShapeElement shape = pel as ShapeElement;
						if (shape != null)
						{
							sourceShapeElement = shape;
							break;
						}
					}
				}
				if (targetShapeElement == null)
				{
					foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(linkedElements[1]))
					{
						ShapeElement shape = pel as ShapeElement;
						if (shape != null)
						{
							targetShapeElement = shape;
							break;
						}
					}
				}
				if (sourceShapeElement == null || targetShapeElement == null)
				{
					return null;
				}
				ShapeElement ancestor = sourceShapeElement.ParentShape;
				ShapeElement targetParent = targetShapeElement.ParentShape;
				// For each ancestor of the source, walk up from the target's parent to see whether
				// the target chain contains it. The first hit is the lowest shared ancestor.
				while (ancestor != targetParent && ancestor != null)
				{
					ShapeElement child = targetParent;
					while (ancestor != child && child != null)
					{
						child = child.ParentShape;
					}
					if (ancestor == child)
					{
						break;
					}
					ancestor = ancestor.ParentShape;
				}
				while (ancestor != null)
				{
					// Connectors can only be parented to a diagram or a swimlane, so ancestors
					// between those levels are skipped.
					if (ancestor is Diagram || ancestor is SwimlaneShape)
					{
						break;
					}
					ancestor = ancestor.ParentShape;
				}
				return ancestor == null ? null : ancestor.ModelElement;
			}
			return null;
		}
	}
}
