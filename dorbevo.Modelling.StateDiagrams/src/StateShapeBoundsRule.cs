/*
 * Bounds rule for StateShape that the diagram consults when a shape is moved or resized; it
 * returns adjusted bounds. GetCompliantBounds passes bounds through unchanged while the store is
 * serializing or for other shapes. Otherwise it treats any change of width or height, compared to
 * six decimals, as a resize and anything else as a move. A move of a nested shape is pushed wholly
 * inside or wholly outside its parent's shape, unless the parent is itself moving. A resize keeps
 * the minimum size, grows to cover child shapes when shrinking and is clipped to the parent when
 * growing.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Windows.Forms;
namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// BoundsRule StateShapeBoundsRule for ShapeElement StateShape.
	/// </summary>
	public class StateShapeBoundsRule : BoundsRules
	{
		#region Globals

		#region Overrides of BoundsRules

		/// <summary>
		/// Called when a request is made to reposition or resize a shape.
		/// If the new bounds are not allowed, then override this method
		/// to return an allowable bounds.
		/// </summary>
		/// <param name="shape">The shape that would be relocated or resized.</param>
		/// <param name="proposedBounds">The bounds that the diagram is proposing for the shape.</param>
		public override RectangleD GetCompliantBounds(ShapeElement shape, RectangleD proposedBounds)
		{
			// A NullReferenceException anywhere below shows its stack trace in a message box and
			// falls back to the proposed bounds.
			try
			{
				// Bounds arriving during a serializing transaction are accepted as they are, with
				// no containment checks.
				if (IsDeserializing(shape))
				{
					return proposedBounds;
				}
				StateShape stateShape = shape as StateShape;
				
				if (stateShape == null)
				{
					return proposedBounds;
				}

				// Only shapes presenting a FlowElement are constrained; other model elements keep
				// their proposed bounds.
				FlowElement state = stateShape.ModelElement as FlowElement;
				if (state == null)
				{
					return proposedBounds;
				}

				// Width 120.0000004 against 120.0 rounds equal, so only the position changed and
				// the call is treated as a move.
				if (!ApproxEqual(proposedBounds.Height, shape.AbsoluteBoundingBox.Height) ||
				    !ApproxEqual(proposedBounds.Width, shape.AbsoluteBoundingBox.Width))
				{
					//we have resized the shape
					return RestrictResize(state, stateShape, proposedBounds);
					
				}
				else
				{
					return RestrictMovement(state, stateShape, proposedBounds);
				}

			}
			catch (NullReferenceException e)
			{
				MessageBox.Show(e.StackTrace);
				return proposedBounds;
			}
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// Returns the first NodeShape presenting the element on the given diagram, or null when it
		/// has no shape on that diagram.
		/// </summary>
		internal static NodeShape ShapeOf(FlowElement state, Diagram diagram)
		{
			foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(state))
			{
				NodeShape nodeShape = pel as NodeShape;
				if (nodeShape != null && nodeShape.Diagram == diagram)
				{
					return nodeShape;
				}
			}
			return null;
		}

		
		internal static bool IsDeserializing(ModelElement element)
		{
			Transaction currentTransaction = element.Store.TransactionManager.CurrentTransaction;
			// Outside a transaction CurrentTransaction is null, and the rule counts that as not
			// serializing.
			return currentTransaction != null && currentTransaction.IsSerializing;
		}


		internal static bool ApproxEqual(double a, double b)
		{
			// This compares rounded values rather than applying a tolerance, so 1.00000049 and
			// 1.00000051 compare unequal although they are closer than 1e-6.
			return Math.Round(a,6) == Math.Round(b,6);
		}


		private static RectangleD RestrictMovement(FlowElement state,
		                                           NodeShape stateShape,
		                                           RectangleD proposedBounds)
		{
			RectangleD result = proposedBounds;

			if (state.Parent != null)
			{
				NodeShape parentShape = ShapeOf(state.Parent, stateShape.Diagram);
				
				if (parentShape != null)
				{
					// When the parent shape is among the shapes StateShapeChangesRule.MovingShapes
					// returns for this store, the child travels with it and is left unconstrained.
					if (StateShapeChangesRule.MovingShapes(stateShape.Store).Contains(parentShape))
					{
						return result;
					}
					RectangleD parentBox = parentShape.AbsoluteBoundingBox;

					if (!parentBox.Contains(proposedBounds))
					{
						RectangleD intersect = RectangleD.Intersect(proposedBounds, parentShape.AbsoluteBoundingBox);
						// Intersect yields a zero-height rectangle when the boxes do not overlap,
						// so a shape wholly outside its parent keeps its proposed position.
						if (intersect.Height > 0)
						{
							// More than half the area is inside, so snap inward with a 0.1 margin.
							// For a parent box with X from 0 to 10 and a proposal at X -1, width 4
							// and full height overlap: 3*h*2 = 6h > 4h, so result.X becomes 0.1.
							if (intersect.Height * intersect.Width * 2 > proposedBounds.Width * proposedBounds.Height)
							{
								if (proposedBounds.X < parentShape.AbsoluteBoundingBox.X)
								{
									result.X = parentShape.AbsoluteBoundingBox.X + 0.1;
								}

								if (proposedBounds.Right > parentShape.AbsoluteBoundingBox.Right)
								{
									// Runs after the left check, so a shape wider than its parent
									// ends up aligned to the right edge.
									result.X = parentShape.AbsoluteBoundingBox.Right - proposedBounds.Width -0.1;
								}

								if (proposedBounds.Y < parentShape.AbsoluteBoundingBox.Y)
								{
									result.Y = parentShape.AbsoluteBoundingBox.Y + 0.1;
								}

								if (proposedBounds.Bottom > parentShape.AbsoluteBoundingBox.Bottom)
								{
									result.Y = parentShape.AbsoluteBoundingBox.Bottom - proposedBounds.Height -0.1;
								}
							}
							else
							{
								// Half or less is inside, so push the shape fully out on one side
								// only, tested right, left, bottom, then top. For parent Right 10
								// and a proposal at X 9: result.X = 10, touching the edge with no
								// margin.
								if (proposedBounds.Right > parentShape.AbsoluteBoundingBox.Right)
								{
									result.X = parentShape.AbsoluteBoundingBox.Right;
								}
								else if (proposedBounds.Left < parentShape.AbsoluteBoundingBox.Left)
								{
									result.X = parentShape.AbsoluteBoundingBox.X - proposedBounds.Width;
								}
								else if (proposedBounds.Bottom > parentShape.AbsoluteBoundingBox.Bottom)
								{
									result.Y = parentShape.AbsoluteBoundingBox.Bottom;
								}
								else if (proposedBounds.Top < parentShape.AbsoluteBoundingBox.Top)
								{
									result.Y = parentShape.AbsoluteBoundingBox.Y - proposedBounds.Height;
								}
							}
						}
						
					}
					return result;
				}

			}
			
			return result;
		}
		private static RectangleD RestrictResize(FlowElement state, NodeShape stateShape, RectangleD proposedBounds){
			
			// The minimum size is applied first, keeping the proposed top-left corner.
			RectangleD result = new RectangleD(proposedBounds.X, proposedBounds.Y, 
			                                   Math.Max( proposedBounds.Width, stateShape.MinimumSize.Width), 
			                                   Math.Max( proposedBounds.Height, stateShape.MinimumSize.Height));

			//the height is decreasing or the width is decreasing
			if (proposedBounds.Height < stateShape.AbsoluteBoundingBox.Height 
			    || proposedBounds.Width < stateShape.AbsoluteBoundingBox.Width)
			{
				// On shrinking, the union with the children's box stops the shape from cutting off
				// a nested shape, and it can also move the top-left corner when a child lies left
				// of or above it.
				RectangleD childBounds = ChildBounds(state, stateShape);
				// A zero height means ChildBounds found no child shapes, so there is nothing to
				// include.
				if (childBounds.Height > 0)
				{
					result = RectangleD.Union(result, childBounds);
				}
			}

			//the height is increasing or width is increasing
			if (proposedBounds.Height > stateShape.AbsoluteBoundingBox.Height 
			    || proposedBounds.Width > stateShape.AbsoluteBoundingBox.Width)
			{
				// Only a growing shape with a parent shape on this diagram is clipped.
				if (state.Parent != null)
				{
					NodeShape parentShape = ShapeOf(state.Parent, stateShape.Diagram);
					if (parentShape != null)
					{
						// Clipping can cut the result below the minimum size when it lies partly
						// outside the parent; a result wholly outside the parent is left unclipped.
						RectangleD clipped = RectangleD.Intersect(result, parentShape.AbsoluteBoundingBox);
						if (clipped.Height > 0 && clipped.Width > 0)
						{
							result = clipped;
						}
					}
				}
			}
			// When one axis grows and the other shrinks, both branches run: the union with the
			// children first, then the clip to the parent.
			return result;

		}

		/// <summary>
		/// Unions the absolute boxes of a State's child shapes on the same diagram; it returns
		/// RectangleD.Empty for a non-State or when no child has a shape there.
		/// </summary>
		private static RectangleD ChildBounds(FlowElement flowElement, NodeShape stateShape)
		{
			RectangleD result = RectangleD.Empty;
			State state = flowElement as State;
			if (state == null)
			{
				return result;
			}
			bool seeded = false;
			foreach (FlowElement inner in state.Children)
			{
				NodeShape childShape = ShapeOf(inner, stateShape.Diagram);
				if (childShape != null)
				{
					if (!seeded)
					{
						// The first child box seeds the result, so the union starts from a real
						// shape rather than from RectangleD.Empty.
						result = childShape.AbsoluteBoundingBox;
						seeded = true;
					}
					else
					{
						result = RectangleD.Union(result, childShape.AbsoluteBoundingBox);
					}
				}
			}
			return result;
		}
		#endregion
		#endregion

	}
}
