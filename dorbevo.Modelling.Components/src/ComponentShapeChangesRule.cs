/*
 * An inline change rule on ComponentShape that reacts when AbsoluteBounds changes outside
 * deserialization. It runs three steps in order: it shifts the direct child component shapes by
 * the same offset, reassigns the component's Parent by diagram containment, and reorders the
 * z-order among the moved shape's sibling shapes. MovingShapes keeps a list per transaction in the
 * transaction context, and shapes in that list are not shifted again by MoveChildren. This rule
 * only reads that list. A NullReferenceException is shown in a message box and then swallowed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
    /// <summary>
    /// Keeps nested component shapes consistent when a component shape is moved or resized.
    /// </summary>
    [RuleOn(typeof(ComponentShape), FireTime = TimeToFire.Inline)]
    public sealed class ComponentShapeChangesRule : ChangeRule
    {
        #region Rule methods

        /// <summary>
        /// Outside a transaction this returns a new empty list that is not stored. Inside one, the
        /// list is created once under the key, and every later call in the same transaction returns
        /// that same instance.
        /// </summary>
        public static List<NodeShape> MovingShapes(Store store)
        {
            if (!store.TransactionManager.InTransaction)
            {
                return new List<NodeShape>();
            }

            Dictionary<object, object> contextInfo = store.TransactionManager.CurrentTransaction.Context.ContextInfo;
            if (!contextInfo.ContainsKey("ComponentShapeChangesRule"))
            {
                contextInfo.Add("ComponentShapeChangesRule", new List<NodeShape>());
            }

            return contextInfo["ComponentShapeChangesRule"] as List<NodeShape>;
        }

        public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
        {
            try
            {
                ComponentShape movedShape = e.ModelElement as ComponentShape;
                if (movedShape == null)
                    return;

                if (ComponentShapeBoundsRule.IsDeserializing(movedShape))
                    return;

                // Changes to any other property are ignored.
                if (e.DomainProperty.Name.Equals("AbsoluteBounds"))
                {
                    RectangleD oldBounds = (RectangleD)e.OldValue;
                    RectangleD newBounds = movedShape.AbsoluteBounds;
                    // For example, old bounds (0,0,10,10) and new bounds (5,3,10,10) give dx=5,
                    // dy=3 and dw=dh=0. MoveChildren uses only dx and dy.
                    double dw = newBounds.Width - oldBounds.Width;
                    double dh = newBounds.Height - oldBounds.Height;
                    double dx = newBounds.X - oldBounds.X;
                    double dy = newBounds.Y - oldBounds.Y;
                    this.MoveChildren(movedShape, dx, dy, dw, dh);
                    this.Reparent(movedShape, newBounds);
                    this.FixZOrder(movedShape);
                }
            }
            catch (System.NullReferenceException ex)
            {
                MessageBox.Show(ex.StackTrace);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Collects the moved component and its descendants in preorder. Link shapes that sit among
        /// the parent shape's nested shapes are pushed to the end. If the shapes from the moved
        /// shape up to the last non-link do not number one per collected component, the subtree is
        /// moved to just before the links and z-orders are renumbered upward.
        /// </summary>
        private void FixZOrder(ComponentShape movedShape)
        {
            Component component = movedShape.ModelElement as Component;
            if (component == null)
                return;

            List<Component> breadthFirst = new List<Component>();
            breadthFirst.Add(component);
            this.ListChildren(component, breadthFirst);

            LinkedElementCollection<ShapeElement> shapes = movedShape.ParentShape.NestedChildShapes;

            // Skips trailing link shapes, so limit ends at the index of the last non-link shape.
            int limit = shapes.Count - 1;

            while (limit > 0 && shapes[limit] is BinaryLinkShape)
            {
                --limit;
            }

            // z starts at the topmost shape's ZOrder, so every value assigned below is higher.
            double z = shapes[shapes.Count - 1].ZOrder;
            int visitThis = 0;

            // Each link found before limit is moved to the end and given the next z. Because the
            // shapes after it shift left, limit decreases and visitThis stays where it is.
            while (visitThis < limit)
            {
                if (shapes[visitThis] is BinaryLinkShape)
                {
                    shapes.Move(visitThis, shapes.Count - 1);
                    z++;
                    shapes[shapes.Count - 1].ZOrder = z;
                    --limit;
                }
                else
                {
                    ++visitThis;
                }
            }

            // For example, with the moved shape at index 2 and limit 5, four shapes are counted;
            // if the subtree has four components, nothing is reordered.
            if ((limit + 1 - shapes.IndexOf(movedShape)) != breadthFirst.Count)
            {
                foreach (Component comp in breadthFirst)
                {
                    ComponentShape s = ComponentShapeBoundsRule.ShapeOf(comp, movedShape.Diagram);

                    // Moving each shape to the same index limit leaves the subtree in preorder at
                    // the end of the non-link range, parent before its descendants.
                    shapes.Move(s, limit);
                    z++;
                    s.ZOrder = z;
                }

                // The link shapes after limit get z values above the subtree.
                for (int i = limit + 1; i < shapes.Count; i++)
                {
                    z++;
                    shapes[i].ZOrder = z;
                }
            }
        }

        /// <summary>
        /// Depth-first preorder: each child is added, then all of its descendants, before the next
        /// child.
        /// </summary>
        private void ListChildren(Component parent, List<Component> breadthFirst)
        {
            if (parent == null)
                return;

            foreach (Component child in parent.Children)
            {
                breadthFirst.Add(child);
                this.ListChildren(child, breadthFirst);
            }
        }


        /// <summary>
        /// Shifts the Location of each direct child's shapes on the same diagram by (dx,dy), unless
        /// that shape is in MovingShapes. A change in size alone does not move children.
        /// </summary>
        private void MoveChildren(ComponentShape shape, double dx, double dy, double dw, double dh)
        {
            Component component = shape.ModelElement as Component;
            if (component == null)
                return;

            SizeD delta = new SizeD(dx, dy);
            List<NodeShape> movingShapes = ComponentShapeChangesRule.MovingShapes(shape.Store);

            foreach (Component child in component.Children)
            {
                foreach (PresentationElement presentationElement in PresentationViewsSubject.GetPresentation(child))
                {
                    ComponentShape cs = presentationElement as ComponentShape;

                    if (cs != null && cs.Diagram == shape.Diagram && !movingShapes.Contains(cs))
                    {
                        cs.Location = PointD.Add(cs.Location, delta);
                    }
                }
            }
        }

        /// <summary>
        /// Only shapes directly on the diagram are candidates, and when several contain newBounds
        /// the last one in the list wins.
        /// </summary>
        private void Reparent(ComponentShape shape, RectangleD newBounds)
        {
            if (shape == null || shape.Diagram == null)
                return;

            Component c = shape.ModelElement as Component;
            if (c == null)
                return;

            ComponentShape newParentShape = null;
            foreach (ShapeElement child in shape.Diagram.NestedChildShapes)
            {
                ComponentShape cs = child as ComponentShape;

                if (cs != null && cs != shape)
                {
                    RectangleD r = cs.AbsoluteBounds;

                    if (r.Contains(newBounds))
                    {
                        newParentShape = cs;
                    }
                }
            }

            // Bounds that no other top-level shape contains make the component top-level.
            if (newParentShape == null)
            {
                c.Parent = null;
                return;
            }

            Component parent = newParentShape.ModelElement as Component;
            if (parent != null)
            {
                c.Parent = parent;
            }
        }

        #endregion
    }
}
