using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region ConnectAssociationClassRelationship class - static domain model helpers
	/// <summary>
	/// Code for creating and modifying ModelClasses 
	/// </summary>
	/// <remarks>
	/// This class is generated once, then modified by the user. Please go ahead and edit it, adding, modifying or deleting methods etc.
	/// This class was generated from a rule at least once. If you want to regenerate the class from the rule, then you may either
	/// delete the class and regenerate it, or just the methods.
	///
	/// To regenerate a method, delete the method including any rule info tags and the method's comment. During generation, when a method is
	/// missing, it will get regenerated.
	/// Regenerating a class means deleting the entire class code. During generation, if the class is missing, a new one will be created 
	/// for you.
	/// </remarks>
	/// <conditionalCompilation>None</conditionalCompilation>
	public static class ConnectAssociationClassRelationship
	{
		/// <summary>
		/// This method will determine whether the candidate ModelElement can acquire a link to a MultipleAssociation
		/// </summary>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			// Only a multi-party association can start an association-class link.
			if (candidate is MultipleAssociation)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// This method will determine whether the candidate ModelElement can acquire a link to a ModelClass
		/// </summary>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			// Only a class can be the association class at the target end.
			if (candidate is ModelClass)
			{
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// This method will determine whether the candidate ModelElement can acquire links both from a MultipleAssociation
		/// and to a ModelClass 
		/// In some cases, there are rules about connecting both ends simultaneously, and to support these, the
		/// method should return false in those cases (for example, a symmetrical relationship which does not 
		/// allow zero, one or two links in total)
		/// </summary>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// A null source with a non-null target is a caller error and throws. If both are null,
			// there is nothing to connect and the method just answers false.
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}
				return false;
			}
			bool result = CanAcceptSource(candidateSource);
			// With no target yet (the drag has only started), the answer depends on the source
			// alone.
			if (!result || candidateTarget == null)
			{
				return result;
			}
			if (candidateSource is MultipleAssociation && candidateTarget is ModelClass)
			{			
				MultipleAssociation source = (MultipleAssociation)candidateSource;
				ModelClass target = (ModelClass)candidateTarget;
				// A class may describe at most one multi-party association. If this class already
				// has such a link, a second one is refused.
				if (target == null || AssociationClassRelationship.GetLinkToMultipleAssociation(target) != null)
				{
					return false;
				}
				// Each multi-party association may have at most one association class, so a source
				// that already has one is refused.
				if (source == null || AssociationClassRelationship.GetLinkToAssociationClass(source) != null)
				{
					return false;
				}
				// This refuses a duplicate of an identical existing link. The two checks above
				// already cover that case, so this guards only the pair itself.
				if (target == null || source == null || AssociationClassRelationship.GetLinks(source, target).Count > 0)
				{
					return false;
				}
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// This method will connect source to target via an ElementLink between the appropriate elements in the domain model.
		/// It assumes (and asserts) CanAcceptSourceAndTarget is true, and returns the connected link.
		/// </summary>
		/// <param name="source">The instance supplied by the shape at the source of the connection</param>
		/// <param name="target">The instance supplied by the shape at the target of the connection</param>
		/// <returns>The ElementLink instance</returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			// The whole check is run again here, so a call that skipped CanAcceptSourceAndTarget,
			// or a duplicate link, ends in InvalidOperationException instead of a second link.
			if(CanAcceptSourceAndTarget(source, target) && (source is MultipleAssociation && target is ModelClass))
			{
				MultipleAssociation source_cast = (MultipleAssociation)source;
				ModelClass target_cast = (ModelClass)target;
				ElementLink link = new AssociationClassRelationship(source_cast, target_cast);
				// A unique name is set only when the link's domain class declares a name property.
				// Links without one are left unnamed.
				if (DomainClassInfo.HasNameProperty(link))
				{
					DomainClassInfo.SetUniqueName(link);
				}
				return link;
			}
			// This is reached only when the pair was refused. The exception signals that callers
			// must check first.
			throw new InvalidOperationException();
		}
	}
	#endregion

	#region ConnectCommentsReferenceTypes class - static domain model helpers
	/// <summary>
	/// Code for creating and modifying Comments and ModelTypes 
	/// </summary>
	/// <remarks>
	/// This class is generated once, then modified by the user. Please go ahead and edit it, adding, modifying or deleting methods etc.
	/// This class was generated from a rule at least once. If you want to regenerate the class from the rule, then you may either
	/// delete the class and regenerate it, or just the methods.
	///
	/// To regenerate a method, delete the method including any rule info tags and the method's comment. During generation, when a method is
	/// missing, it will get regenerated.
	/// Regenerating a class means deleting the entire class code. During generation, if the class is missing, a new one will be created 
	/// for you.
	/// </remarks>
	/// <conditionalCompilation>None</conditionalCompilation>
	public static class ConnectCommentsReferenceTypes
	{
		/// <summary>
		/// This method will determine whether the candidate ModelElement can acquire a link to a Comment
		/// </summary>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			// Only a Comment can start a comment link.
			if (candidate is Comment)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// This method will determine whether the candidate ModelElement can acquire a link to a ModelType
		/// </summary>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			// The accepted targets are multi-party associations, interfaces and classes. Anything
			// else cannot receive a comment link.
			if (candidate is MultipleAssociation)
			{
				return true;
			}
			if (candidate is ModelInterface)
			{
				return true;
			}
			if (candidate is ModelClass)
			{
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// This method will determine whether the candidate ModelElement can acquire links both from a Comment
		/// and to a ModelType 
		/// In some cases, there are rules about connecting both ends simultaneously, and to support these, the
		/// method should return false in those cases (for example, a symmetrical relationship which does not 
		/// allow zero, one or two links in total)
		/// </summary>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// A null source with a non-null target throws. If both are null, the result is false.
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}
				return false;
			}
			bool result = CanAcceptSource(candidateSource);
			// While no target is chosen, only the source is checked, so any Comment may start a
			// drag.
			if (!result || candidateTarget == null)
			{
				return result;
			}
			// The branches test the target's runtime type in this order. If an element matched
			// more than one type test, the first matching branch would decide which constructor
			// overload is used in Connect.
			if (candidateSource is Comment)
			{
				if (candidateTarget is MultipleAssociation)
				{			
					Comment source = (Comment)candidateSource;
					MultipleAssociation target = (MultipleAssociation)candidateTarget;
					// A comment may reference each element only once. An existing link of this
					// kind to the same target refuses another.
					if (target == null || source == null || CommentsReferenceTypes.GetLinks(source, target).Count > 0)
					{
						return false;
					}
					return true;
				}
				if (candidateTarget is ModelInterface)
				{			
					Comment source = (Comment)candidateSource;
					ModelInterface target = (ModelInterface)candidateTarget;
					if (target == null || source == null || CommentsReferenceTypes.GetLinks(source, target).Count > 0)
					{
						return false;
					}
					return true;
				}
				if (candidateTarget is ModelClass)
				{			
					Comment source = (Comment)candidateSource;
					ModelClass target = (ModelClass)candidateTarget;
					if (target == null || source == null || CommentsReferenceTypes.GetLinks(source, target).Count > 0)
					{
						return false;
					}
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// This method will connect source to target via an ElementLink between the appropriate elements in the domain model.
		/// It assumes (and asserts) CanAcceptSourceAndTarget is true, and returns the connected link.
		/// </summary>
		/// <param name="source">The instance supplied by the shape at the source of the connection</param>
		/// <param name="target">The instance supplied by the shape at the target of the connection</param>
		/// <returns>The ElementLink instance</returns>
		/// <remarks>If the shape at source inherits from the one that Comments links to, and the shape
		/// at target inherits from the base shape Comments links to, then the Connect method will create a CommentsReferenceTypes. If more
		/// than one case holds, then there is no way to choose which link will be created, so an InvalidOperationException
		/// will result. In such cases, edit the generated 'Connect' method to supply the correct link. If there is no special
		/// processing required, you can just delete the rule info tags for the method and that will avoid regeneration of the code.
		/// </remarks>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			// Connect repeats the check, so a source that is not a Comment, a target type that is
			// not listed, or an existing identical link all reach the throw below.
			if(CanAcceptSourceAndTarget(source, target) && (source is Comment))
			{
				if (target is MultipleAssociation)
				{
					Comment source_cast = (Comment)source;
					MultipleAssociation target_cast = (MultipleAssociation)target;
					ElementLink link = new CommentsReferenceTypes(source_cast, target_cast);
					// A name is given only if the link class has a name property.
					if (DomainClassInfo.HasNameProperty(link))
					{
						DomainClassInfo.SetUniqueName(link);
					}
					return link;
				}
				if (target is ModelInterface)
				{
					Comment source_cast = (Comment)source;
					ModelInterface target_cast = (ModelInterface)target;
					ElementLink link = new CommentsReferenceTypes(source_cast, target_cast);
					if (DomainClassInfo.HasNameProperty(link))
					{
						DomainClassInfo.SetUniqueName(link);
					}
					return link;
				}
				if (target is ModelClass)
				{
					Comment source_cast = (Comment)source;
					ModelClass target_cast = (ModelClass)target;
					ElementLink link = new CommentsReferenceTypes(source_cast, target_cast);
					if (DomainClassInfo.HasNameProperty(link))
					{
						DomainClassInfo.SetUniqueName(link);
					}
					return link;
				}
			}
			// This is reached when the pair is refused or when no target branch matched.
			throw new InvalidOperationException();
		}
	}
	#endregion

	#region AssociationConnectAction - ConnectAction class for connecting MultipleAssociation
	/// <summary>
	/// ConnectAction class for connecting MultipleAssociation
	/// </summary>
	/// <conditionalCompilation>None</conditionalCompilation>
	internal class AssociationConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes = null;

		/// <summary>
		/// The second base argument is passed as true for every action in this file.
		/// </summary>
		public AssociationConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// The check runs only while hovering before a mouse-down on a shape. Once a drag has
			// begun, the base class decides the cursor. If the cursor is already No, it is
			// returned as is, which saves a repeated hit test.
			if (base.MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				DiagramHitTestInfo hitTestInfo = new DiagramHitTestInfo(diagramClientView);
				this.Diagram.DoHitTest(mousePosition, hitTestInfo);
				ShapeElement hitTestShape = hitTestInfo.HitDiagramItem.Shape;
				// Only the first connection type is consulted. GetConnectionTypes always returns
				// exactly one entry here.
				ConnectionType possibleConnectionType = this.GetConnectionTypes(hitTestShape, null)[0];
				string warning = string.Empty;
				// A hovered shape that cannot start this connection shows the blocked cursor, so
				// the user sees before clicking that no drag will start there.
				if (!possibleConnectionType.CanCreateConnection(hitTestShape, null, ref warning))
				{
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// The array is built on first use and then reused for every later call, whichever
			// shapes are passed in. The parameters do not affect the result.
			this.connectionTypes = this.connectionTypes ?? new ConnectionType[] {
				new AssociationConnectionType()
			};
			return this.connectionTypes;
		}

		#region AssociationConnectionType class
		/// <summary>
		/// This adds nothing to its base, and it exists so that GetConnectionTypes has a concrete
		/// type to create.
		/// </summary>
		private class AssociationConnectionType : AssociationConnectionTypeBase
		{
		}
		#endregion

		#region AssociationConnectionTypeBase class
		private class AssociationConnectionTypeBase : ConnectionType
		{
			#region Constructors
			/// <summary>
			/// The constructor is protected, so the base can only be created through the derived
			/// type.
			/// </summary>
			protected AssociationConnectionTypeBase() {}
			#endregion
			
			#region Policy overrides
			#region CanCreateConnection
			/// <summary>
			/// This returns true if the provided source and target ShapeElement could be connected using this connection type, false otherwise
			/// </summary>
			/// <remarks>
			/// If false, optionally provide an error condition in the connectionWarning, but this can just be an empty string
			/// (which is the default).
			/// </remarks>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				// Only the source is required. A null target means the drag has not yet reached a
				// second shape.
				if (sourceShapeElement == null)
				{
					throw new ArgumentNullException("sourceShapeElement");
				}
				// Shapes such as compartments are mapped to their owning shape first, so the type
				// checks see the element the user means and not its compartment.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				// A shape without a model element is tested as itself. Since it is not one of the
				// accepted domain types, it is refused.
				ModelElement source = sourceShapeElement.ModelElement ?? sourceShapeElement;
				if (targetShapeElement == null)
				{
					return ConnectAssociation.CanAcceptSource(source);
				}
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				// The same mapping and fallback are applied to the target, so both ends are judged
				// alike.
				ModelElement target = targetShapeElement.ModelElement ?? targetShapeElement;
				return ConnectAssociation.CanAcceptSourceAndTarget(source, target);
			}
			#endregion

			#region IsValidSourceAndTarget
			/// <summary>
			/// This returns true if the source and target shape are a valid combination
			/// </summary>
			/// <remarks>
			/// This method is similar to "CanCreateConnection", which is why this method just
			/// returns true. If you do not want to rely on CanCreateConnection for validity checks, 
			/// you can add additional restriction logic here. For that purpose, this method is provided.
			/// </remarks>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				// Always true. All validity checks are left to CanCreateConnection.
				return true;
			}
			#endregion

			#region CreateConnection
			/// <summary>
			/// Create the connection when the user drags a connection over the specified elements
			/// </summary>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				// Both ends must be present when the connection is actually created.
				if (sourceShapeElement == null)
				{
					throw new ArgumentNullException("sourceShapeElement");
				}
				if (targetShapeElement == null)
				{
					throw new ArgumentNullException("targetShapeElement");
				}
				// Both ends are mapped in the same way as in CanCreateConnection, so the connected
				// pair matches the pair that was validated.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement source = sourceShapeElement.ModelElement ?? sourceShapeElement;
				ModelElement target = targetShapeElement.ModelElement ?? targetShapeElement;
				ConnectAssociation.Connect(source, target);
			}
			#endregion
			#endregion

			#region Helpers
			/// <summary>
			/// Some shapes are pass-through shapes in the sense that they have ModelElements, but we want to override the 
			/// default behaviors for those ModelElements and treat them as their parent shape. (Compartments and Lanes are
			/// examples of these.
			/// </summary>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// Dropping onto a compartment of a shape counts as dropping onto the shape that
				// holds it.
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				SwimlaneShape asLane = shape as SwimlaneShape;
				// A swimlane is replaced by its parent only when it forwards drag and drop.
				// Otherwise the lane itself is the end of the connection.
				if (asLane != null && asLane.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				
				return shape;
			}
			#endregion
		}
		#endregion
	}
	#endregion

	#region GeneralizationConnectAction - ConnectAction class for connecting ModelInterface
	/// <summary>
	/// ConnectAction class for connecting ModelInterface
	/// </summary>
	/// <conditionalCompilation>None</conditionalCompilation>
	internal class GeneralizationConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes = null;

		public GeneralizationConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			if (base.MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				DiagramHitTestInfo hitTestInfo = new DiagramHitTestInfo(diagramClientView);
				this.Diagram.DoHitTest(mousePosition, hitTestInfo);
				ShapeElement hitTestShape = hitTestInfo.HitDiagramItem.Shape;
				// Only the single cached connection type is used to test whether the hovered shape
				// can start a generalization.
				ConnectionType possibleConnectionType = this.GetConnectionTypes(hitTestShape, null)[0];
				string warning = string.Empty;
				if (!possibleConnectionType.CanCreateConnection(hitTestShape, null, ref warning))
				{
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// The array is created once per action and reused, and the arguments are not used.
			this.connectionTypes = this.connectionTypes ?? new ConnectionType[] {
				new GeneralizationConnectionType()
			};
			return this.connectionTypes;
		}

		#region GeneralizationConnectionType class
		private class GeneralizationConnectionType : GeneralizationConnectionTypeBase
		{
		}
		#endregion

		#region GeneralizationConnectionTypeBase class
		private class GeneralizationConnectionTypeBase : ConnectionType
		{
			#region Constructors
			protected GeneralizationConnectionTypeBase() {}
			#endregion
			
			#region Policy overrides
			#region CanCreateConnection
			/// <summary>
			/// This returns true if the provided source and target ShapeElement could be connected using this connection type, false otherwise
			/// </summary>
			/// <remarks>
			/// If false, optionally provide an error condition in the connectionWarning, but this can just be an empty string
			/// (which is the default).
			/// </remarks>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null)
				{
					throw new ArgumentNullException("sourceShapeElement");
				}
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				ModelElement source = sourceShapeElement.ModelElement ?? sourceShapeElement;
				if (targetShapeElement == null)
				{
					// Before a target exists, the start shape is tested with CanAcceptTarget
					// rather than CanAcceptSource, because it becomes the target end of the
					// generalization.
					return ConnectGeneralization.CanAcceptTarget(source);
				}
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement target = targetShapeElement.ModelElement ?? targetShapeElement;
				// The arguments go in swapped order: the shape the drag started from is passed as
				// the relationship's target and the shape it ends on as its source. Keep this
				// order matched with the call in CreateConnection.
				return ConnectGeneralization.CanAcceptSourceAndTarget(target, source);
			}
			#endregion

			#region IsValidSourceAndTarget
			/// <summary>
			/// This returns true if the source and target shape are a valid combination
			/// </summary>
			/// <remarks>
			/// This method is similar to "CanCreateConnection", which is why this method just
			/// returns true. If you do not want to rely on CanCreateConnection for validity checks, 
			/// you can add additional restriction logic here. For that purpose, this method is provided.
			/// </remarks>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				return true;
			}
			#endregion

			#region CreateConnection
			/// <summary>
			/// Create the connection when the user drags a connection over the specified elements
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
				ModelElement source = sourceShapeElement.ModelElement ?? sourceShapeElement;
				ModelElement target = targetShapeElement.ModelElement ?? targetShapeElement;
				// Same swapped order as CanCreateConnection, so the link that is created matches
				// the one that was checked.
				ConnectGeneralization.Connect(target, source);
			}
			#endregion
			#endregion

			#region Helpers
			/// <summary>
			/// Some shapes are pass-through shapes in the sense that they have ModelElements, but we want to override the 
			/// default behaviors for those ModelElements and treat them as their parent shape. (Compartments and Lanes are
			/// examples of these.
			/// </summary>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				SwimlaneShape asLane = shape as SwimlaneShape;
				if (asLane != null && asLane.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				
				return shape;
			}
			#endregion
		}
		#endregion
	}
	#endregion

	#region AssociationClassRelationshipConnectAction - ConnectAction class for connecting AssociationClassRelationship
	/// <summary>
	/// ConnectAction class for connecting AssociationClassRelationship
	/// </summary>
	/// <conditionalCompilation>None</conditionalCompilation>
	internal class AssociationClassRelationshipConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes = null;

		public AssociationClassRelationshipConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			if (base.MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				DiagramHitTestInfo hitTestInfo = new DiagramHitTestInfo(diagramClientView);
				this.Diagram.DoHitTest(mousePosition, hitTestInfo);
				ShapeElement hitTestShape = hitTestInfo.HitDiagramItem.Shape;
				// Hovering over a shape that is not a multi-party association shows the blocked
				// cursor.
				ConnectionType possibleConnectionType = this.GetConnectionTypes(hitTestShape, null)[0];
				string warning = string.Empty;
				if (!possibleConnectionType.CanCreateConnection(hitTestShape, null, ref warning))
				{
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// The single-entry array is cached on first call, so each action instance has one
			// connection type object.
			this.connectionTypes = this.connectionTypes ?? new ConnectionType[] {
				new AssociationClassRelationshipConnectionType()
			};
			return this.connectionTypes;
		}

		#region AssociationClassRelationshipConnectionType class
		private class AssociationClassRelationshipConnectionType : AssociationClassRelationshipConnectionTypeBase
		{
		}
		#endregion

		#region AssociationClassRelationshipConnectionTypeBase class
		private class AssociationClassRelationshipConnectionTypeBase : ConnectionType
		{
			#region Constructors
			protected AssociationClassRelationshipConnectionTypeBase() {}
			#endregion
			
			#region Policy overrides
			#region CanCreateConnection
			/// <summary>
			/// This returns true if the provided source and target ShapeElement could be connected using this connection type, false otherwise
			/// </summary>
			/// <remarks>
			/// If false, optionally provide an error condition in the connectionWarning, but this can just be an empty string
			/// (which is the default).
			/// </remarks>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null)
				{
					throw new ArgumentNullException("sourceShapeElement");
				}
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				// Falling back to the shape itself means a bare shape reaches the type checks and
				// fails them, rather than causing a null argument.
				ModelElement source = sourceShapeElement.ModelElement ?? sourceShapeElement;
				if (targetShapeElement == null)
				{
					return ConnectAssociationClassRelationship.CanAcceptSource(source);
				}
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement target = targetShapeElement.ModelElement ?? targetShapeElement;
				return ConnectAssociationClassRelationship.CanAcceptSourceAndTarget(source, target);
			}
			#endregion

			#region IsValidSourceAndTarget
			/// <summary>
			/// This returns true if the source and target shape are a valid combination
			/// </summary>
			/// <remarks>
			/// This method is similar to "CanCreateConnection", which is why this method just
			/// returns true. If you do not want to rely on CanCreateConnection for validity checks, 
			/// you can add additional restriction logic here. For that purpose, this method is provided.
			/// </remarks>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				return true;
			}
			#endregion

			#region CreateConnection
			/// <summary>
			/// Create the connection when the user drags a connection over the specified elements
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
				// The ends are resolved the same way as in CanCreateConnection, so the created
				// link joins the elements that were checked.
				ModelElement source = sourceShapeElement.ModelElement ?? sourceShapeElement;
				ModelElement target = targetShapeElement.ModelElement ?? targetShapeElement;
				ConnectAssociationClassRelationship.Connect(source, target);
			}
			#endregion
			#endregion

			#region Helpers
			/// <summary>
			/// Some shapes are pass-through shapes in the sense that they have ModelElements, but we want to override the 
			/// default behaviors for those ModelElements and treat them as their parent shape. (Compartments and Lanes are
			/// examples of these.
			/// </summary>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				SwimlaneShape asLane = shape as SwimlaneShape;
				if (asLane != null && asLane.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				
				return shape;
			}
			#endregion
		}
		#endregion
	}
	#endregion
}
