using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// RolePlayerChangeRule for Connectors.
	/// This rule is fired whenever a relationship instance is created,
	/// or a rolePlayer is assigned for a relationship rolePlayer.
	/// This rule updates the role players for the presentation element
	/// connector accordingly.
	/// </summary>
	[RuleOn(typeof(Generalization), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)] // GeneralizationConnector
	[RuleOn(typeof(Connection), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)] // Connector
	[RuleOn(typeof(CommentReferencesSubjects), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)] // CommentConnector
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
		/// <summary>
		/// Called when a rule player changes for a model element.
		/// </summary>
		/// <param name="e">Event args</param>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// One relationship may be drawn on several diagrams; each of its connectors is brought
			// back in step.
			var links = PresentationViewsSubject.GetLinksToPresentation(e.ElementLink);
			foreach (PresentationViewsSubject view in links)
			{
				BinaryLinkShape linkShape = view.Presentation as BinaryLinkShape;
				if (linkShape != null)
				{
					// Connectors on diagrams other than ComponentDiagram are left untouched.
					ComponentDiagram diagram = linkShape.Diagram as ComponentDiagram;
					if (diagram != null)
					{
						if (e.NewRolePlayer != null)
						{
							NodeShape fromShape;
							NodeShape toShape;
							// The diagram works out which shapes now stand for the new source and
							// target ends.
							diagram.GetSourceAndTargetForConnector(linkShape, out fromShape, out toShape);
							if (fromShape != null && toShape != null)
							{
								// Ends are reassigned only when they differ, so an unchanged
								// connector is not altered or rerouted.
								if (!Object.Equals(fromShape, linkShape.FromShape))
								{
									linkShape.FromShape = fromShape;
								}
								if (!Object.Equals(linkShape.ToShape, toShape))
								{
									linkShape.ToShape = toShape;
								}
							}
							else
							{
								// No valid pairing, delete the presentation element
								linkShape.Delete();
							}
						}
						else
						{
							// The link is lost, delete the presentation element
							linkShape.Delete();
						}
					}
				}
			}
		}
	}
}
