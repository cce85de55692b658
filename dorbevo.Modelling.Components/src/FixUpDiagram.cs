using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// AddRule on all Link and SubType types causes them to be
	/// added to the containment relationship for the diagram.
	/// 
	/// ElementAdded method is called whenever a Link or Shape instance
	/// is added to the model. This method calls Diagram.FixUpDiagram to handle
	/// the insert.
	/// </summary>
	[RuleOn(typeof(Component), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled=true)] // ComponentShape
	[RuleOn(typeof(OutPort), FireTime = TimeToFire.TopLevelCommit, Priority = 300021, InitiallyDisabled=true)] // OutPortShape
	[RuleOn(typeof(InPort), FireTime = TimeToFire.TopLevelCommit, Priority = 300021, InitiallyDisabled=true)] // InPortShape
	[RuleOn(typeof(Generalization), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled=true)] // GeneralizationConnector
	[RuleOn(typeof(Connection), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled=true)] // Connector
	[RuleOn(typeof(Comment), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]// CommentShape
	[RuleOn(typeof(CommentReferencesSubjects), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)] // CommentConnector
	internal sealed class FixUpDiagram : AddRule
	{
		/// <summary>
		/// Called whenever an element is added to the store
		/// </summary>
		/// <param name="e">Event args</param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// get the element involved
			ModelElement element = e.ModelElement;
			// A later change in the same transaction may already have deleted the element before
			// this top-level commit rule runs; such an element gets no shape.
			if (element.IsDeleted)
			{
				return;
			}
			ModelElement parent;
			// Links are tested first, because relationships place their connectors by the shapes
			// at their ends rather than by a model parent.
			if (element is ElementLink)
			{
				parent = GetParentForRelationship((ElementLink)element);
			}
			else if (element is OutPort)
			{
				parent = GetParentForOutPort((OutPort)element);
			}else if (element is InPort)
			{
				parent = GetParentForInPort((InPort)element);
			}else if (element is Component)
			{
				parent = GetParentForComponent((Component)element);
			}else if (element is Comment)
			{
				parent = GetParentForComment((Comment)element);
			}
			else
			{
				parent = null;
			}
			// A null parent means there is nowhere to place the element, so no shape or connector
			// is created for it.
			if (parent != null)
			{
				Diagram.FixUpDiagram(parent, element);
			}
		}
		/// <summary>
		/// Get the parent of the passed in model element if there is one.
		/// </summary>
		/// <param name="root">Port whose parent is looked up</param>
		/// <returns>Parent element, else null</returns>
		public static Component GetParentForInPort(ComponentPort root)
		{
			Component parent = root.Component;
			if (parent == null)
			{
				return null;
			}
			return parent;
		}

		/// <summary>
		/// Get the parent of the passed in model element if there is one.
		/// </summary>
		/// <param name="root">Port whose parent is looked up</param>
		/// <returns>Parent element, else null</returns>
		public static Component GetParentForOutPort(ComponentPort root)
		{
			Component parent = root.Component;
			if (parent == null)
			{
				return null;
			}
			return parent;
		}

		/// <summary>
		/// Get the parent of the passed in model element if there is one.
		/// </summary>
		/// <param name="root">Component whose parent is looked up</param>
		/// <returns>Parent element, else null</returns>
		public static ComponentModel GetParentForComponent(Component root)
		{
			ComponentModel parent = root.ComponentModel;
			if (parent == null)
			{
				return null;
			}
			return parent;
		}

		/// <summary>
		/// Get the parent of the passed in model element if there is one.
		/// </summary>
		/// <param name="root">Comment whose parent is looked up</param>
		/// <returns>Parent element, else null</returns>
		public static ComponentModel GetParentForComment(Comment root)
		{
			ComponentModel parent = root.ComponentModel;
			if (parent == null)
			{
				return null;
			}
			return parent;
		}
		
		/// <summary>
		/// Find which diagram should own the provided element
		/// </summary>
		private static ModelElement GetParentForRelationship(ElementLink elementLink)
		{
			// a link is always connected to shapes.
			// find the deepest common ancestor
			// if one element is on a diagram but the other isn't,
			// we want to use the domain's parent assignment for the relationship,
			// and then use the hit of that element later to provide a corresponding
			// presentation element.
			var roles = elementLink.LinkedElements;
			// Only binary links are placed; any other role count falls through to null.
			if (roles.Count == 2)
			{
				ShapeElement side0 = roles[0] as ShapeElement;
				ShapeElement side1 = roles[1] as ShapeElement;
				// A role player that is a model element rather than a shape is resolved to its
				// first shape presentation, if any.
				if (side0 == null)
				{
					foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(roles[0]))
					{
						ShapeElement shape = pel as ShapeElement;
						if (shape != null)
						{
							side0 = shape;
							break;
						}
					}
				}
				if (side1 == null)
				{
					foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(roles[1]))
					{
						ShapeElement shape = pel as ShapeElement;
						if (shape != null)
						{
							side1 = shape;
							break;
						}
					}
				}
				// If either end has no shape yet, the connector cannot be drawn, so nothing is
				// placed.
				if (side0 == null || side1 == null)
				{
					return null;
				}
				// Search for the deepest shape that is an ancestor of both ends: each ancestor of
				// side0, from the nearest upward, is checked against the whole parent chain of
				// side1.
				ShapeElement candidate = side0.ParentShape;
				ShapeElement side1Parent = side1.ParentShape;
				// Example: side0 under A under D, side1 under B under A under D; candidate A is
				// found in side1's chain B, A, so A is the common ancestor.
				while (candidate != side1Parent && candidate != null)
				{
					ShapeElement side1Ancestor = side1Parent;
					for (; candidate != side1Ancestor && side1Ancestor != null; side1Ancestor = side1Ancestor.ParentShape)
					{
					}
					if (candidate == side1Ancestor)
					{
						break;
					}
					candidate = candidate.ParentShape;
				}
				// The connector belongs to the nearest common ancestor that is a diagram or
				// swimlane, so climb until one is found.
				while (candidate != null)
				{
					if (candidate is Diagram || candidate is SwimlaneShape)
					{
						return candidate.ModelElement;
					}
					// Extend this as desired
					candidate = candidate.ParentShape;
				}
			}
			return null;
		}
	}
}
