/*
 * Keeps connector shapes in step when one end of a Flow or CommentReferencesSubjects link is moved
 * to a different element. For each link shape on a StateDiagram that presents the changed link,
 * the diagram works out the shapes for the new ends. The connector is then rewired to those
 * shapes, or deleted when either end has no shape or the role was cleared.
 */
namespace dorbevo.Modelling.StateDiagrams
{
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;
    using System;

    #region Flow Flow.RolePlayerChanged BinaryLinks

    [RuleOn(typeof(Flow), FireTime = TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled = true)]
	#endregion // Flow Flow.RolePlayerChanged BinaryLinks

    #region CommentReferencesSubjects CommentReferencesSubjects.RolePlayerChanged BinaryLinks
    [RuleOn(typeof(CommentReferencesSubjects), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)]
    #endregion // CommentReferencesSubjects CommentReferencesSubjects.RolePlayerChanged BinaryLinks
    internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
    {
        public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
        {
			if(e == null)
			{
				throw new global::System.ArgumentNullException("e");
			}
			// For all existing presentations, check link shapes for fixup.
			foreach(PresentationViewsSubject presentationLink in PresentationViewsSubject.GetLinksToPresentation(e.ElementLink))
			{
				BinaryLinkShape connectorShape = presentationLink.Presentation as BinaryLinkShape;
				if(null != connectorShape)
				{
					StateDiagram diagram = connectorShape.Diagram as StateDiagram;
					if(null != diagram)
					{
						if(e.NewRolePlayer != null)
						{
							NodeShape fromShape;
							NodeShape toShape;
							// If either out value comes back null, the connector has no shape to
							// attach to at that end, so the else branch deletes it.
							diagram.GetSourceAndTargetForConnector(connectorShape, out fromShape, out toShape);
							if(fromShape != null && toShape != null)
							{
								// Each end is assigned only when it differs, so an end that did
								// not move is left untouched.
								if(!object.Equals(fromShape, connectorShape.FromShape))
								{
									connectorShape.FromShape = fromShape;
								}
								if(!object.Equals(connectorShape.ToShape, toShape))
								{
									connectorShape.ToShape = toShape;
								}
							}
							else
							{
								connectorShape.Delete();
							}
						}
						else
						{
							// the role was unset.
							connectorShape.Delete();
						}
					}
				}
			}
        }
    }
}
