using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	///  Modifies layout of shapes related to individually modified shapes
	///  in order to see changes. 
	/// </summary>
	[RuleOn(typeof(NodeShape), FireTime = TimeToFire.Inline)]
	public sealed class StateShapeInlineChangesRule : ChangeRule
	{
		/// <summary>
		/// Runs inline, inside the change itself, so a moved shape is recorded before any rule that
		/// fires at commit time reads the set.
		/// </summary>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			NodeShape movedShape = e.ModelElement as NodeShape;
			if (movedShape == null)
			{
				return;
			}
			// Changes made while the shape is being loaded are ignored, so bounds set during
			// loading are not treated as moves.
			if (StateShapeBoundsRule.IsDeserializing(movedShape))
			{
				return;
			}
			// Only changes to absolute bounds count as a move; other property changes on the shape
			// are ignored.
			if (e.DomainProperty.Id == NodeShape.AbsoluteBoundsDomainPropertyId)
			{
				StateShapeChangesRule.MovingShapes(movedShape.Store).Add(movedShape);
			}
		}
	}
}
