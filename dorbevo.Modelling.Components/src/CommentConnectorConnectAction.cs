/*
 * A connect action for drawing comment connectors on a diagram. Before a source shape is pressed,
 * the cursor shows No over shapes that cannot start such a connection; in every other case the
 * base action picks the cursor. The action offers a single connection type, created on first use
 * and then reused. That type maps compartments, and swimlanes that forward drag and drop, to their
 * parent shape, and falls back to the shape itself when it has no model element. It then leaves
 * the checks and the linking to CommentReferencesSubjectsBuilder.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
    class CommentConnectorConnectAction : ConnectAction
    {
        /// <summary>
        /// Null until GetConnectionTypes first runs; after that it holds the same one-element array
        /// for every call.
        /// </summary>
        private ConnectionType[] connectionTypes = null;

        public CommentConnectorConnectAction(Diagram diagram)
            : base(diagram, true)
        {
        }

        /// <summary>
        /// The hovered shape is tested only as a possible source, with a null target, so
        /// CanCreateConnection takes its source-only path.
        /// </summary>
        public override System.Windows.Forms.Cursor GetCursor(System.Windows.Forms.Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
        {
            if (MouseDownHitShape == null && currentCursor != System.Windows.Forms.Cursors.No)
            {
                // See if the pointer is over a connectable target shape.
                DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
                Diagram.DoHitTest(mousePosition, hitInfo);

                // This shape is passed as the source, and CanCreateConnection throws
                // ArgumentNullException if it is null.
                ShapeElement shapeElement = hitInfo.HitDiagramItem.Shape;
                // Index 0 always exists because GetConnectionTypes returns the one-element array
                // whatever shapes it is given.
                ConnectionType connectionType = this.GetConnectionTypes(shapeElement, null)[0];
                string warning = string.Empty;
                if (!connectionType.CanCreateConnection(shapeElement, null, ref warning))
                {
                    return System.Windows.Forms.Cursors.No;
                }
            }

            // This is reached once a source is pressed, when the cursor is already No, or when the
            // hovered shape is an acceptable source.
            return base.GetCursor(currentCursor, diagramClientView, mousePosition);
        }

        /// <summary>
        /// Both shapes are ignored, so hovering and connecting always use the same connection type
        /// instance.
        /// </summary>
        protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
        {
            if (connectionTypes == null)
            {
                connectionTypes = new ConnectionType[] { new CommentConnectorConnectionType() };
            }

            return connectionTypes;
        }

        #region ConnectionTypes

        /// <summary>
        /// Holds all of the connection logic; the nested type that GetConnectionTypes instantiates
        /// derives from it and adds nothing.
        /// </summary>
        private class CommentConnectorConnectionTypeBase : ConnectionType
        {
            protected CommentConnectorConnectionTypeBase()
            {
            }

            /// <summary>
            /// Maps only one level. A compartment resolves to its parent shape, and that parent is
            /// returned without being checked again.
            /// </summary>
            private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
            {
                if (shape is Compartment)
                {
                    // We just use the parent component shape for connections. Ignore compartments.
                    return shape.ParentShape;
                }
                else if (shape is SwimlaneShape && ((SwimlaneShape)shape).ForwardDragDropToParent)
                {
                    // Swimlanes forwarding drag and drop use their parent shape.
                    return shape.ParentShape;
                }

                return shape;
            }

            /// <summary>
            /// With a null target this only asks whether the source may start a comment connector.
            /// Otherwise both ends are mapped and resolved the same way before the pair is checked.
            /// </summary>
            public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
            {
                if (sourceShapeElement == null)
                {
                    throw new ArgumentNullException("sourceShapeElement");
                }

                sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
                ModelElement sourceModelElement = sourceShapeElement.ModelElement;
                if (sourceModelElement == null)
                {
                    // Without a model element the shape itself is used.
                    sourceModelElement = sourceShapeElement;
                }

                if (targetShapeElement == null)
                {
                    return CommentReferencesSubjectsBuilder.CanAcceptSource(sourceModelElement);
                }

                targetShapeElement = RemovePassThroughShapes(targetShapeElement);
                ModelElement targetModelElement = targetShapeElement.ModelElement;
                if (targetModelElement == null)
                {
                    // Without a model element the shape itself is used.
                    targetModelElement = targetShapeElement;
                }

                return CommentReferencesSubjectsBuilder.CanAcceptSourceAndTarget(sourceModelElement, targetModelElement);
            }

            /// <summary>
            /// Returns true for every pair, so whether a connection is allowed rests entirely on
            /// CanCreateConnection.
            /// </summary>
            public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
            {
                return true;
            }

            /// <summary>
            /// Applies the same mapping and model-element fallback as CanCreateConnection, so the
            /// link is made between the very elements that passed the check. Unlike that check,
            /// this method requires a target.
            /// </summary>
            public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
            {
                if (sourceShapeElement == null)
                {
                    throw new ArgumentNullException("sourceShapeElement");
                }

                if (targetShapeElement == null)
                {
                    throw new ArgumentNullException("targetShapeElement");
                }

                sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
                targetShapeElement = RemovePassThroughShapes(targetShapeElement);

                ModelElement sourceModelElement = sourceShapeElement.ModelElement;
                if (sourceModelElement == null)
                {
                    // Without a model element the shape itself is used.
                    sourceModelElement = sourceShapeElement;
                }

                ModelElement targetModelElement = targetShapeElement.ModelElement;
                if (targetModelElement == null)
                {
                    // Without a model element the shape itself is used.
                    targetModelElement = targetShapeElement;
                }

                CommentReferencesSubjectsBuilder.Connect(sourceModelElement, targetModelElement);
            }

        }


        /// <summary>
        /// The only type GetConnectionTypes creates; all of its behaviour comes from the base
        /// class.
        /// </summary>
        private class CommentConnectorConnectionType : CommentConnectorConnectionTypeBase
        {

        }

        #endregion
    }
}
