/*
 * A bounds rule that adjusts the proposed bounds of component shapes. Bounds pass through
 * unchanged during deserialization, for shapes that are not ComponentShape, or when the model
 * element is not a Component. Otherwise the proposed size is compared with the current bounding
 * box to tell a resize from a move. A move is kept inside the parent component's shape or pushed
 * out of it, depending on how much of the shape overlaps the parent. A shrink is widened to cover
 * the child shapes, and a growth is clipped to the parent. ShapeOf and IsDeserializing are shared
 * with ComponentShapeChangesRule.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
    /// <summary>
    /// Ensures component shapes have valid bounds.
    /// </summary>
    public class ComponentShapeBoundsRule : BoundsRules
    {
        #region BoundsRules Overridden methods

        /// <summary>
        /// Called to determine if the bounds of the <paramref name="shape"/> are valid.
        /// </summary>
        public override RectangleD GetCompliantBounds(ShapeElement shape, RectangleD proposedBounds)
        {
            // A NullReferenceException anywhere below shows its stack trace in a message box, and
            // the proposed bounds are then accepted.
            try
            {
                // Do not mess up with shape bounds when we're deserializing 
                if (IsDeserializing(shape))
                    return proposedBounds;

                ComponentShape componentShape = shape as ComponentShape;
                if (componentShape == null)
                    return proposedBounds;

                Component component = componentShape.ModelElement as Component;
                if (component == null)
                    return proposedBounds;

                // Determine whether the shape is resized or moved.
                if (!ApproxEqual(proposedBounds.Height, shape.AbsoluteBoundingBox.Height) ||
                !ApproxEqual(proposedBounds.Width, shape.AbsoluteBoundingBox.Width))
                {
                    // Sizes are compared through ApproxEqual, so tiny floating-point noise in the
                    // width or height still counts as a move.
                    return RestrictResize(component, componentShape, proposedBounds);
                }

                return RestrictMovement(component, componentShape, proposedBounds);
            }
            catch (NullReferenceException ex)
            {
                MessageBox.Show(ex.StackTrace);

                return proposedBounds;
            }

        }

        #endregion

        #region Helpers

        /// <summary>
        /// Returns the first ComponentShape for the component that lies on the given diagram, or
        /// null when the component has no shape there.
        /// </summary>
        internal static ComponentShape ShapeOf(Component component, Diagram diagram)
        {
            //get the shape of a component in the given diagram
            foreach (PresentationElement presentationElement in PresentationViewsSubject.GetPresentation(component))
            {
                ComponentShape componentShape = presentationElement as ComponentShape;

                if (componentShape != null && componentShape.Diagram == diagram)
                    return componentShape;
            }

            return null;
        }

        /// <summary>
        /// True only inside a transaction that is serializing; with no current transaction the
        /// result is false.
        /// </summary>
        internal static bool IsDeserializing(ModelElement element)
        {
            Transaction t = element.Store.TransactionManager.CurrentTransaction;
            return t != null && t.IsSerializing;
        }

        /// <summary>
        /// Rounds both values to six decimals before comparing. For example, 1.0000001 and
        /// 1.0000004 both become 1.0 and count as equal, while 1.000001 and 1.000002 do not.
        /// </summary>
        internal static bool ApproxEqual(double a, double b)
        {
            return Math.Round(a, 6) == Math.Round(b, 6);
        }

        /// <summary>
        /// Suppose the parent is at (0,0) with size 10x10 and the proposed bounds are X=7, Y=2,
        /// 4x4. The overlap is 3x4=12, and 24 &gt; 16, so the shape is clamped inside at
        /// X=10-4-0.1=5.9. With X=8 instead, the overlap is 8, and 16 is not greater than 16, so
        /// the shape is pushed out to X=10.
        /// </summary>
        static RectangleD RestrictMovement(Component component, ComponentShape componentShape, RectangleD proposedBounds)
        {
            RectangleD result = proposedBounds;

            if (component.Parent != null)
            {
                ComponentShape parentShape = ShapeOf(component.Parent, componentShape.Diagram);

                if (parentShape != null)
                {
                    // Bounds that the parent's shape fully contains are returned unchanged.
                    if (!parentShape.AbsoluteBounds.Contains(proposedBounds))
                    {
                        RectangleD overlap = RectangleD.Intersect(proposedBounds, parentShape.AbsoluteBounds);

                        // Bounds are adjusted only if they still overlap the parent with positive
                        // height; otherwise they stay as proposed.
                        if (overlap.Height > 0)
                        {
                            // More than half of the shape's area lies inside the parent, so each
                            // crossed edge is clamped 0.1 inside. If the shape crosses both sides
                            // of one axis, the right or bottom check runs later and wins.
                            if ((overlap.Height * overlap.Width * 2.0) > (proposedBounds.Width * proposedBounds.Height))
                            {
                                if (proposedBounds.X < parentShape.AbsoluteBounds.X)
                                    result.X = parentShape.AbsoluteBounds.X + .1;

                                if (proposedBounds.Right > parentShape.AbsoluteBounds.Right)
                                    result.X = parentShape.AbsoluteBounds.Right - proposedBounds.Width - .1;

                                if (proposedBounds.Y < parentShape.AbsoluteBounds.Y)
                                    result.Y = parentShape.AbsoluteBounds.Y + .1;

                                if (proposedBounds.Bottom > parentShape.AbsoluteBounds.Bottom)
                                    result.Y = parentShape.AbsoluteBounds.Bottom - proposedBounds.Height - .1;
                            }
                            else
                            {
                                // Mostly outside, so the shape is pushed out past one edge. Only
                                // the first crossed edge, checked in the order right, left,
                                // bottom, top, is adjusted.
                                if (proposedBounds.Right > parentShape.AbsoluteBounds.Right)
                                    result.X = parentShape.AbsoluteBounds.Right;

                                else if (proposedBounds.Left < parentShape.AbsoluteBounds.Left)
                                    result.X = parentShape.AbsoluteBounds.X - proposedBounds.Width;

                                else if (proposedBounds.Bottom > parentShape.AbsoluteBounds.Bottom)
                                    result.Y = parentShape.AbsoluteBounds.Bottom;

                                else if (proposedBounds.Top < parentShape.AbsoluteBounds.Top)
                                    result.Y = parentShape.AbsoluteBounds.Y - proposedBounds.Height;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Both branches can run when one dimension shrinks and the other grows; the union with the
        /// children is then clipped by the parent.
        /// </summary>
        static RectangleD RestrictResize(Component component, ComponentShape componentShape, RectangleD proposedBounds)
        {
            RectangleD result = proposedBounds;

            if (proposedBounds.Height < componentShape.AbsoluteBoundingBox.Height || proposedBounds.Width < componentShape.AbsoluteBoundingBox.Width)
            {
                RectangleD childBounds = ChildBounds(component, componentShape);

                // ChildBounds stays Empty when no child has a shape on this diagram, and then the
                // union is skipped.
                if (childBounds.Height > 0)
                {
                    result = RectangleD.Union(proposedBounds, childBounds);
                }
            }

            if (proposedBounds.Height > componentShape.AbsoluteBoundingBox.Height || proposedBounds.Width > componentShape.AbsoluteBoundingBox.Width)
            {
                if (component.Parent != null)
                {
                    ComponentShape parentShape = ComponentShapeBoundsRule.ShapeOf(component.Parent, componentShape.Diagram);

                    if (parentShape != null)
                    {
                        // Clipping can shrink the result or move its origin so that it stays
                        // within the parent's shape.
                        result = RectangleD.Intersect(result, parentShape.AbsoluteBounds);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the union of the absolute bounds of the direct children's shapes on the same
        /// diagram, skipping children with no shape there. The first shape found sets the starting
        /// value, so the Empty start is never unioned in.
        /// </summary>
        static RectangleD ChildBounds(Component component, ComponentShape componentShape)
        {
            RectangleD result = RectangleD.Empty;
            bool first = true;

            foreach (Component child in component.Children)
            {
                ComponentShape childShape = ComponentShapeBoundsRule.ShapeOf(child, componentShape.Diagram);

                if (childShape != null)
                {
                    if (first)
                    {
                        result = childShape.AbsoluteBounds;
                        first = false;
                    }
                    else
                    {
                        result = RectangleD.Union(result, childShape.AbsoluteBounds);
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
