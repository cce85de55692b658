using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Collections.Generic;

namespace dorbevo.Modelling.ActivityDiagram
{
	#region DecoratorPropertyChanged

	/// <summary>
	/// DecoratorPropertyChanged will handle
	/// updating Decorators. Used to update the decorators when the value of any
	/// DomainProperty is changed, and that DomainProperty is displayed by a Decorator.
	/// </summary>
	[RuleOn(typeof(Flow), InitiallyDisabled=true)]
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
		/// <summary>
        /// ElementPropertyChanged() Method
        /// When a Property of a Element has changed, this method will update the text on the Decorators through the
        /// DynamicShapeField values.
        /// </summary>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e) 
		{
			#region Validate parameters.
			if (e == null)
			{
				throw new System.ArgumentNullException("e");
			}
			#endregion

			// Only the Guard value is shown on a decorator; changes to any other Flow property
			// leave the shapes untouched.
			if(e.DomainProperty.Id == Flow.GuardDomainPropertyId)
			{
				// Looked up by the name "Guard"; when no such decorator is found, nothing is
				// refreshed.
				Decorator currDecorator = FlowConnector.FindFlowConnectorDecorator("Guard");
				if(currDecorator != null)
				{
					// Refreshes the Guard text on every shape that presents this Flow.
					currDecorator.UpdateDecoratorHostShapes(e.ModelElement, Flow.DomainClassId);
				}
			}
		}
	}
	#endregion

	#region ConnectorRolePlayerChanged

	/// <summary>
	/// ConnectorRolePlayerChanged will handle
	/// updating connectors.  Updates the connectors(or connection lines) between nodes when a role player changes.
	/// </summary>
	[RuleOn(typeof(CommentReferencesSubjects), FireTime=TimeToFire.LocalCommit, Priority=300100, InitiallyDisabled=true)]
	[RuleOn(typeof(Flow), FireTime=TimeToFire.LocalCommit, Priority=300100, InitiallyDisabled=true)]
	[RuleOn(typeof(ObjectFlow), FireTime=TimeToFire.LocalCommit, Priority=300100, InitiallyDisabled=true)]
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
		/// <summary>
        /// RolePlayerChanged() Method
        /// When a role player of a relationship changes, this method will update the connection line between the nodes.
        /// </summary>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e) 
		{
			#region Validate parameters.
			if (e == null)
			{
				throw new System.ArgumentNullException("e");
			}
			#endregion

			// Update end points for all link shapes of the changed relationship and delete dangling ones.
   IList<PresentationViewsSubject> linksToPresentations = PresentationViewsSubject.GetLinksToPresentation(e.ElementLink);
			// This rule is registered to fire at local commit, so each shape is reconciled against
			// the role players as they stand once the change is committed.
			foreach (PresentationViewsSubject linkToPresentation in linksToPresentations)
            {
                // Only binary link shapes have two ends to reconnect; other presentations are
                // skipped.
                BinaryLinkShape linkShape = linkToPresentation.Presentation as BinaryLinkShape;
                if (linkShape == null)
                    continue;
				// Link shapes on any other kind of diagram are left as they are.
				ActivityDiagram diagram = linkShape.Diagram as ActivityDiagram;
                if (diagram == null)
                    continue;

				// See if the attributes have been deleted because a role player has been deleted
                if (e.NewRolePlayer == null) 
                {
                    // Since its attached to this changing role it must now be dangling, so do necessary cleanup
                    linkShape.Delete();
					// The shape was deleted above, so no end point lookup is attempted for it.
					continue;
                }
                

                // Otherwise, get the new value, see if its different, and update the shape
                NodeShape fromShapeInLinkShape;
                NodeShape toShapeInLinkShape;
                // Find the new relationship role player
                diagram.GetSourceAndTargetForConnector(linkShape, out fromShapeInLinkShape, out toShapeInLinkShape);

                // Both ends must resolve to node shapes on the diagram. A connector with a missing
                // end is deleted rather than left attached to a stale shape.
                if (fromShapeInLinkShape != null && toShapeInLinkShape != null) 
                {
                    // If either source or target is out of date, get an updated copy
                    if (!object.Equals(fromShapeInLinkShape, linkShape.FromShape))
                    {
                        // Assigning only when different avoids recording a change when the end is
                        // already correct.
                        linkShape.FromShape = fromShapeInLinkShape;
                    }
                    if (!object.Equals(linkShape.ToShape, toShapeInLinkShape))
                    {
                        linkShape.ToShape = toShapeInLinkShape;
                    }
                }
                else
                {
                    // No targets, so remove existing link from the diagram
                    linkShape.Delete();
                }
            }
		}
	}
	#endregion
}
