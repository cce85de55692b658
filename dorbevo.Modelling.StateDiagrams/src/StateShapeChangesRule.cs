using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// A state shape that moves takes the shapes of its nested flow elements along, so they stay
	/// inside it.
	/// </summary>
	[RuleOn(typeof(StateShape), FireTime = TimeToFire.Inline)]
	public sealed class StateShapeChangesRule : ChangeRule
	{
		/// <summary>
		/// Context key of the shapes moved in the current transaction.
		/// </summary>
		private const string MovingShapesKey = "StateShapeChangesRule";

		/// <summary>
		/// The shapes moved directly in the current transaction (StateShapeInlineChangesRule adds
		/// them); outside a transaction an empty list of its own.
		/// </summary>
		public static List<NodeShape> MovingShapes(Store store)
		{
			if (!store.TransactionManager.InTransaction)
			{
				return new List<NodeShape>();
			}
			Dictionary<object, object> contextInfo = store.TransactionManager.CurrentTransaction.Context.ContextInfo;
			object shapes;
			if (!contextInfo.TryGetValue(MovingShapesKey, out shapes))
			{
				shapes = new List<NodeShape>();
				contextInfo.Add(MovingShapesKey, shapes);
			}
			return (List<NodeShape>)shapes;
		}

		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			StateShape movedShape = e.ModelElement as StateShape;
			// Bounds read from a file are kept as they are.
			if (movedShape == null || StateShapeBoundsRule.IsDeserializing(movedShape))
			{
				return;
			}
			if (e.DomainProperty.Id != NodeShape.AbsoluteBoundsDomainPropertyId)
			{
				return;
			}
			RectangleD oldBounds = (RectangleD)e.OldValue;
			RectangleD newBounds = movedShape.AbsoluteBounds;
			// A resize that keeps the top left corner moves nothing.
			SizeD delta = new SizeD(newBounds.X - oldBounds.X, newBounds.Y - oldBounds.Y);
			if (delta.Width != 0 || delta.Height != 0)
			{
				MoveChildren(movedShape, delta);
			}
		}

		/// <summary>
		/// Moves the shapes of the state's children on the same diagram by delta; a child whose
		/// shape is itself being moved is left to that move. The children's own children follow
		/// when this rule fires for them.
		/// </summary>
		private static void MoveChildren(StateShape shape, SizeD delta)
		{
			State state = shape.ModelElement as State;
			if (state == null)
			{
				return;
			}
			List<NodeShape> moving = MovingShapes(shape.Store);
			foreach (FlowElement child in state.Children)
			{
				NodeShape childShape = StateShapeBoundsRule.ShapeOf(child, shape.Diagram);
				if (childShape != null && !moving.Contains(childShape))
				{
					childShape.Location = PointD.Add(childShape.Location, delta);
				}
			}
		}
	}
}
