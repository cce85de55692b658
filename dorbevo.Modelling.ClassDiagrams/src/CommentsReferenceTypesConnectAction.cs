using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region CommentsReferenceTypesConnectAction
	/// <summary>
	/// Action to connect comments with the types they reference.
	/// </summary>
	/// <remarks>
	/// This action is designed to be used in class diagrams.
	/// When the user selects the tool
	/// on the toolbox and then drags the cursor across the surface of a diagram, 
	/// an object of this type is created. 
	/// This object then handles the following actions for the lifetime of the tool:
	/// (a) Initializing the action when the mouse goes down
	/// (b) Updating the preview when the mouse moves and some dragging has occurred
	/// (c) Terminating the action when the mouse goes up or the user presses Escape.
	/// </remarks>
	internal class CommentsReferenceTypesConnectAction : ConnectAction
	{
		#region Class Members
		/// <summary>
		/// Cached connection types
		/// </summary>
		private ConnectionType[] connectionTypes;

		#endregion

		#region Constructors and Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public CommentsReferenceTypesConnectAction( Diagram diagram ) : base( diagram, true )
		{
		}
		#endregion
		
		#region Methods
		/// <summary>
		/// Gets the cursor to be displayed when the mouse is over the diagram.
		/// </summary>
		/// <param name="currentCursor">Current mouse cursor.</param>
		/// <param name="diagramClientView">DiagramClientView to show the current mouse cursor.</param>
		/// <param name="mousePosition">The mouse position in the diagram.</param>
		/// <returns>The cursor to be displayed.</returns>
		public override Cursor GetCursor( Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition )
		{
			// The hit test runs only before any shape has been pressed, and is skipped when the
			// cursor is already No. Once a drag has started, the base action shows the cursor.
			if( this.MouseDownHitShape == null && currentCursor != Cursors.No )
			{
				// We need to see what we're over so we can attempt to show the appropriate cursor.
				DiagramHitTestInfo hitTestInfo = new DiagramHitTestInfo( diagramClientView );
				this.Diagram.DoHitTest( mousePosition, hitTestInfo );
				ShapeElement shape = hitTestInfo.HitDiagramItem.Shape;

				// GetConnectionTypes always returns the same one-element array, so index 0 is the
				// comment-to-type connection type.
				ConnectionType connectionType = GetConnectionTypes( shape, null )[ 0 ];

				// See whether we're over a valid start element.
				String errorText = String.Empty;
				// A null target asks only whether the hovered shape may start a link. The warning
				// text is not used here.
				if( !connectionType.CanCreateConnection( shape, null, ref errorText ) )
				{
					// This shows the No cursor over shapes that cannot start a link, so the user
					// sees it before pressing the mouse.
					return Cursors.No;
				}
			}

			return base.GetCursor( currentCursor, diagramClientView, mousePosition );
		}

		/// <summary>
		/// Get list of connector types to constrain to in this scenario
		/// </summary>
		/// <param name="sourceShapeElement">First shape that the connector may connect.</param>
		/// <param name="targetShapeElement">Second shape that the connector may connect.
		/// May be null if sourceShapeElement is not.</param>
		/// <returns>Array of ConnectionTypes that may be connected to this shape</returns>
		protected override ConnectionType[] GetConnectionTypes( ShapeElement sourceShapeElement, ShapeElement targetShapeElement )
		{
			// The base action passes a null target while it tracks a drag. The returned array does
			// not depend on either argument.
			Debug.Assert( sourceShapeElement != null || targetShapeElement != null,
				"At least one of the two shapes passed must be non-null" );

			// The array is built once per action instance and then reused on every cursor move and
			// drop.
			if( connectionTypes == null )
			{
				connectionTypes = new ConnectionType[] { new CommentsReferenceTypesConnectionType() };
			}
			return connectionTypes;
		}

		#region CommentsReferenceTypesConnectionType
		/// <summary>
		/// Base class that defines methods that can be overridden to add application-specific
		/// behavior to the connect action.
		/// </summary>
		/// <remarks>
		/// If we later on want to add custom code, this class can be customized.
		/// </remarks>
		private class CommentsReferenceTypesConnectionTypeBase : ConnectionType
		{
			#region Constructors and Destructor
			/// <summary>
			/// Constructor
			/// </summary>
			protected CommentsReferenceTypesConnectionTypeBase()
			{
			}
			#endregion
			
			#region Methods
			/// <summary>
			/// Returns the parent shape for compartments and for swimlanes that forward
			/// drag and drop to their parent; otherwise the shape itself.
			/// </summary>
			/// <param name="shape">Shape to resolve.</param>
			/// <returns>The shape that takes part in the connection.</returns>
			private static ShapeElement RemovePassThroughShapes( ShapeElement shape )
			{
				// A hit on a compartment is judged by the shape that contains it, not by the
				// compartment itself.
				if( shape is Compartment )
				{
					return shape.ParentShape;
				}

				SwimlaneShape swimlane = shape as SwimlaneShape;
				// A swimlane passes the hit to its parent only when it forwards drag and drop.
				// Otherwise the swimlane is the end of the link.
				if( swimlane != null && swimlane.ForwardDragDropToParent )
				{
					return shape.ParentShape;
				}

				return shape;
			}

			/// <summary>
			/// Check whether it's OK to use the shape as a relationship source.
			/// If not, fail silently (don't display an error dialog).
			/// </summary>
			/// <remarks>
			/// If the relationship is not bidirectional, we'd also have to check CanAcceptTarget.
			/// </remarks>
			/// <param name="sourceShapeElement">Shape element to test.</param>
			/// <param name="targetShapeElement">The target shape element against which to test.</param>
			/// <param name="connectionWarning">Error string if we can't connect.</param>
			/// <returns>true if allowed</returns>
			/// <exception cref="ArgumentNullException">Thrown if the sourceShapeElement is a null reference.</exception>
			public override bool CanCreateConnection( ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning )
			{
				if( sourceShapeElement == null )
				{
					throw new ArgumentNullException( "sourceShapeElement" );
				}

				// Pass-through shapes must be resolved before ModelElement is read, or a
				// compartment hit would be checked against the compartment's element.
				sourceShapeElement = RemovePassThroughShapes( sourceShapeElement );
				ModelElement source = sourceShapeElement.ModelElement;
				// A shape with no model element stands in as the element itself, since
				// ShapeElement derives from ModelElement.
				if( source == null )
				{
					source = sourceShapeElement;
				}

				if( targetShapeElement == null )
				{
					// When creating a tracking connection, the target shape is null.
					return ConnectCommentsReferenceTypes.CanAcceptSource( source );
				}
				else
				{
					// Get the target model element for the dropped-on shape
					targetShapeElement = RemovePassThroughShapes( targetShapeElement );
					ModelElement target = targetShapeElement.ModelElement;
					if( target == null )
					{
						target = targetShapeElement;
					}

					// The drop is accepted only if ConnectCommentsReferenceTypes allows this exact
					// source and target pair.
					return ConnectCommentsReferenceTypes.CanAcceptSourceAndTarget( source, target );
				}
			}

			/// <summary>
			/// Tests whether the connection type is valid for given source and target shapes.
			/// </summary>
			/// <param name="sourceShapeElement">Source shape to test.</param>
			/// <param name="targetShapeElement">Target shape to test.</param>
			/// <returns>Always true.</returns>
			public override bool IsValidSourceAndTarget( ShapeElement sourceShapeElement, ShapeElement targetShapeElement )
			{
				// This accepts every pair, so the real filtering happens in CanCreateConnection.
				return true;
				} // IsValidSourceAndTarget

			/// <summary>
			/// Creates a new connection between two given shapes, semantic on both ends
			/// </summary>
			/// <param name="sourceShapeElement">The shape element that is the source of the new connector.</param>
			/// <param name="targetShapeElement">The shape element that is the target of the new connector.</param>
			/// <param name="paintFeedbackArgs">An opaque parameter that is required for the FxCop rule
			/// AvoidUnsealedPaintFeedbackArgs.</param>
			/// <exception cref="ArgumentNullException">Called if either shape is a null reference.</exception>
			public override void CreateConnection( ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs )
			{
				if( sourceShapeElement == null )
				{
					throw new ArgumentNullException( "sourceShapeElement" );
				}
                if (targetShapeElement == null)
				{
					throw new ArgumentNullException( "targetShapeElement" );
				}

				// Both ends are resolved exactly as in CanCreateConnection, so the link that is
				// created joins the same elements that were validated.
				sourceShapeElement = RemovePassThroughShapes( sourceShapeElement );
				targetShapeElement = RemovePassThroughShapes( targetShapeElement );

				// This uses the same fallback as in CanCreateConnection: a shape without a model
				// element is used as the element.
				ModelElement source = sourceShapeElement.ModelElement;
				if( source == null )
				{
					source = sourceShapeElement;
				}

				ModelElement target = targetShapeElement.ModelElement;
				if( target == null )
				{
					target = targetShapeElement;
				}

				ConnectCommentsReferenceTypes.Connect( source, target );
			}
			#endregion
		}

		/// <summary>
		/// Concrete connection type used by the CommentsReferenceTypesConnectAction.
		/// </summary>
		/// <remarks>
		/// This is split into two nested classes to make it easier to modify; the methods that need
		/// to be overridden can be changed in the base class while the "shell" defined here remains
		/// unchanged.
		/// </remarks>
		private class CommentsReferenceTypesConnectionType : CommentsReferenceTypesConnectionTypeBase
		{
			#region Constructors and Destructor
			/// <summary>
			/// Constructor
			/// </summary>
			public CommentsReferenceTypesConnectionType()
			{
			}
			#endregion
		}
		#endregion
		#endregion
	}
	#endregion
}
