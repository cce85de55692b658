using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Collections;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>The diagram for defining a basic activity diagram.</summary>
	[DomainObjectId("46ba291c-c271-4780-a134-a701d8726768")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ActivityDiagram.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.ActivityDiagram.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public class ActivityDiagram : Diagram
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Activity diagram domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x46ba291c, 0xc271, 0x4780, 0xa1, 0x34, 0xa7, 0x01, 0xd8, 0x72, 0x67, 0x68);

		/// <summary>
		/// ActivityDiagram Constructor
		/// </summary>
		/// <param name="store">The Store where the element is to be created.</param>
		/// <param name="propertyAssignments">A list of domain property id/value pairs to be
		/// assigned to the element at creation.</param>
		/// <remarks>Call this constructor to create a new ActivityDiagram. Do not use the default constructor.</remarks>
		public ActivityDiagram(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// ActivityDiagram Constructor which supports partitioning.
		/// </summary>
		/// <param name="partition">The Partition where the AD should be created.</param>
		/// <param name="propertyAssignments">A list of domain property id/value pairs to be
		/// assigned to the element at creation.</param>
		/// <remarks>Call this constructor to create a new ActivityDiagram. Do not use the default constructor.</remarks>
		public ActivityDiagram(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region ClassStyleSet support

		/// <summary>
		/// Static, so one style set is built lazily and shared by every ActivityDiagram instance in
		/// the process.
		/// </summary>
		private static StyleSet classStyleSet;
		/// <summary>
		/// Returns the ClassStyleSet for this diagram.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		#endregion

		#region ShapeFields support

		/// <summary>
		/// Static like the style set: the field list is created on first access and reused by all
		/// diagrams.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// Returns the ShapeFields for the attached ShapeElements.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		/// <summary>
		/// Registers the decorator maps of the shapes shown in this diagram.
		/// </summary>
		/// <param name="shapeFields">The shape fields to initialize.</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// The base fields are set up first. Each handler below is attached every time this
			// method runs, so the event can hold duplicate subscriptions if fields are initialized
			// more than once.
			base.InitializeShapeFields(shapeFields);
			// The decorator map handlers bind named decorators to domain properties once a shape's
			// decorators exist. Every decorator name they look up must exist on the shape, or the
			// lookup fails.
			TaskShape.DecoratorsInitialized += new EventHandler(TaskShapeDecoratorMap.OnDecoratorsInitialized);
			CommentBoxShape.DecoratorsInitialized += new EventHandler(CommentBoxShapeDecoratorMap.OnDecoratorsInitialized);
			ActorSwimLane.DecoratorsInitialized += new EventHandler(ActorSwimLaneDecoratorMap.OnDecoratorsInitialized);
			ObjectShape.DecoratorsInitialized += new EventHandler(ObjectShapeDecoratorMap.OnDecoratorsInitialized);
			FlowConnector.DecoratorsInitialized += new EventHandler(FlowConnectorDecoratorMap.OnDecoratorsInitialized);
		}

		#endregion

		#region Toolbox filtering support

		/// <summary>
		/// "Require" means only toolbox items that carry the "Activity.1.0" filter string are
		/// offered on this diagram.
		/// </summary>
		private static ToolboxItemFilterAttribute[] toolboxFilters = 
		{
			new ToolboxItemFilterAttribute(ActivityToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require),
		};

		/// <summary>
		/// Adds filter to listen only for ActivityDiagram specific attributes
		/// for the Toolbox items
		/// </summary>
		public override ICollection TargetToolboxItemFilterAttributes
		{
			get
			{
				return toolboxFilters;
			}
		}

		#endregion

		#region Swimlane support

		/// <summary>
		/// This class has swimlanes
		/// </summary>
		public override bool HasSwimlanes
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Empty hook that derived diagrams can override. Nothing in this class calls it.
		/// </summary>
		internal virtual void InitializeSwimlanes()
		{
		}

		/// <summary>
		/// Specifies the set of appropriate types for Swimlanes on the Actor.
		/// </summary>
		public override sealed IEnumerable<DomainClassInfo> CreatableSwimLaneSubjects
		{
			get
			{
				// Swimlanes may only be created for Actor elements. Sealed so subclasses cannot
				// widen this set.
				yield return this.Store.DomainDataDirectory.GetDomainClass(typeof(Actor));
			}
		}

		#endregion

		#region Add/Remove child support

		/// <summary>
		/// Add shapes for all elements.
		/// </summary>
		/// <param name="element">An element in the model being serialized.</param>
		/// <returns><see langword="true"/> if a shape needs to be displayed for a given element, otherwise <see langword="false"/>.</returns>
		protected override bool ShouldAddShapeForElement(ModelElement element)
		{
			// Every model element gets a shape. Which shape type it gets is decided in
			// CreateChildShape.
			return true;
		}

		/// <summary>
		/// This is called after adding a shape.
		/// </summary>
		/// <param name="child">The ShapeElement that was added.</param>
		/// <param name="createdDuringViewFixup">True if we're setting up shapes that have been deserialized or otherwise predefined.</param>
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			// Connectors have to be attached to their end shapes explicitly. Any other child shape
			// is handled by the default configuration.
			BinaryLinkShape shape = child as BinaryLinkShape;
			if (shape == null)
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
			}
			else
			{
				NodeShape source;
				NodeShape target;
				// Either end may come back null when the linked element has no shape on this
				// diagram. The null is passed on to Connect unchanged.
				GetSourceAndTargetForConnector(shape, out source, out target);
				shape.Connect(source, target);
			}
		}

		/// <summary>
		/// Get the source and target shapes for the given connector.  If the
		/// source/target shape can't be found then null is returned.
		/// </summary>
		/// <param name="connector">The connector shape for which to look up the Source and Target shapes.</param>
		/// <param name="sourceShape">Out param for source Node.</param>
		/// <param name="targetShape">Out param for target Node.</param>
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
		{
			// Both outputs start as null, so the check below always passes and the ends always
			// come from GetEndShapesForConnector.
			sourceShape = null;
			targetShape = null;

			if (sourceShape == null || targetShape == null)
			{
				NodeShape[] defaultLinkElements = GetEndShapesForConnector(connector);
				if (sourceShape == null)
				{
					sourceShape = defaultLinkElements[0];
				}
				if (targetShape == null)
				{
					targetShape = defaultLinkElements[1];
				}
			}
		}
		
		/// <summary>
		/// Returns a two-element array of {source, target}. An entry is null if the link is not
		/// binary or that end has no NodeShape on this diagram.
		/// </summary>
		private NodeShape[] GetEndShapesForConnector(BinaryLinkShape connector)
		{
			ElementLink link = connector.ModelElement as ElementLink;
			NodeShape from = null;
			NodeShape to = null;
			if (link != null)
			{
				ReadOnlyCollection<ModelElement> linkedElements = link.LinkedElements;
				if (linkedElements.Count == 2)
				{
					// A model element can have shapes on several diagrams. Only a shape on this
					// diagram may be used as a connector end, and the first match is taken.
					Diagram currentDiagram = Diagram;
					foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(linkedElements[0]))
					{
						NodeShape shape = pel as NodeShape;
						if (shape != null && shape.Diagram == currentDiagram)
						{
							from = shape;
							break;
						}
					}
					foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(linkedElements[1]))
					{
						NodeShape shape = pel as NodeShape;
						if (shape != null && shape.Diagram == currentDiagram)
						{
							to = shape;
							break;
						}
					}
				}
			}
			return new NodeShape[] { from, to };
		}

		/// <summary>
		/// Create a child shape for the given element in this diagram context.
		/// </summary>
		/// <param name="element">ModelElement which is the target of the desired shape.</param>
		/// <returns>ShapeElement</returns>
		protected override ShapeElement CreateChildShape(ModelElement element)
		{
			// Each node shape starts at its DefaultSize. Connector shapes get no size here because
			// their geometry follows from the shapes they connect.
			if (element is global::dorbevo.Modelling.ActivityDiagram.Task)
			{
				TaskShape task = new TaskShape(Partition);
				if (task != null)
				{
					task.Size = task.DefaultSize;
				}
				return task;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.ObjectInState)
			{
				ObjectShape objectShape = new ObjectShape(Partition);
				if (objectShape != null)
				{
					objectShape.Size = objectShape.DefaultSize;
				}
				return objectShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.MergeBranch)
			{
				MergeBranchShape mergeBranch = new MergeBranchShape(Partition);
				if (mergeBranch != null)
				{
					mergeBranch.Size = mergeBranch.DefaultSize;
				}
				return mergeBranch;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.EndPoint)
			{
				EndShape endShape = new EndShape(Partition);
				if (endShape != null)
				{
					endShape.Size = endShape.DefaultSize;
				}
				return endShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.StartPoint)
			{
				StartShape startShape = new StartShape(Partition);
				if (startShape != null)
				{
					startShape.Size = startShape.DefaultSize;
				}
				return startShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.Synchronization)
			{
				SyncBarShape syncBarShape = new SyncBarShape(Partition);
				if (syncBarShape != null)
				{
					syncBarShape.Size = syncBarShape.DefaultSize;
				}
				return syncBarShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.Actor)
			{
				ActorSwimLane actorSwimLane = new ActorSwimLane(Partition);
				if (actorSwimLane != null)
				{
					actorSwimLane.Size = actorSwimLane.DefaultSize;
				}
				return actorSwimLane;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.Comment)
			{
				CommentBoxShape commentBoxShape = new CommentBoxShape(Partition);
				if (commentBoxShape != null)
				{
					commentBoxShape.Size = commentBoxShape.DefaultSize;
				}
				return commentBoxShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.Flow)
			{
				// Flow, ObjectFlow and CommentReferencesSubjects are links. Their shapes are
				// connected to the end shapes later, in OnChildConfiguring.
				return new FlowConnector(Partition);
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.ObjectFlow)
			{
				return new ObjectFlowConnector(Partition);
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects)
			{
				return new CommentConnector(Partition);
			}
			
			// Any element type not listed above falls back to the default shape creation.
			return base.CreateChildShape(element);
		}

		#endregion
		#region Decorator initialization

		internal static class TaskShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement) sender;
				AssociatedPropertyInfo assocProp;

				// Name
				assocProp = new AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.NamedElement.NameDomainPropertyId);
				// FindDecorator looks up by exact name, so "Name" must match the decorator name
				// declared on TaskShape.
				ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, assocProp);
				// SubTask
				assocProp = new AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.Task.SortDomainPropertyId);
				// The SubTask decorator is shown only while Sort has the value "SuperTask", and is
				// hidden for every other value.
				assocProp.FilteringValues.Add("SuperTask");
				ShapeElement.FindDecorator(shape.Decorators, "SubTask").AssociateVisibilityWith(shape.Store, assocProp);
			}
		}
		internal static class CommentBoxShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement) sender;
				AssociatedPropertyInfo assocProp;

				// Comment
				assocProp = new AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.NamedElement.DescriptionDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Comment").AssociateValueWith(shape.Store, assocProp);
			}
		}
		internal static class ActorSwimLaneDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement) sender;
				AssociatedPropertyInfo assocProp;

				// Name
				assocProp = new AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.NamedElement.NameDomainPropertyId);
				// The swimlane's name decorator is called "ActorName", unlike "Name" on the other
				// shapes.
				ShapeElement.FindDecorator(shape.Decorators, "ActorName").AssociateValueWith(shape.Store, assocProp);
			}
		}
		internal static class ObjectShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement) sender;
				AssociatedPropertyInfo assocProp;

				// Name
				assocProp = new AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.NamedElement.NameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, assocProp);
				// State
				assocProp = new AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.ObjectInState.StateDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "State").AssociateValueWith(shape.Store, assocProp);
			}
		}
		internal static class FlowConnectorDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement) sender;
				AssociatedPropertyInfo assocProp;

				// Guard
				assocProp = new AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.Flow.GuardDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Guard").AssociateValueWith(shape.Store, assocProp);
			}
		}
		#endregion
		#region Custom mouse actions

		/// <summary>
		/// Each action is created lazily on first use and kept for the diagram's lifetime. Both are
		/// disposed in Dispose.
		/// </summary>
		private FlowConnectAction flowConnectAction;
		private CommentSubjectsConnectAction commentSubjectsConnectAction;

		/// <summary>
		/// OnMouseEnter is called whenever the mouse enters the DiagramClientView.  This callback
		/// is used to set the DiagramClientView's ActiveMouseAction.
		/// </summary>
		/// <param name="pointArgs"></param>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null)
			{
				throw new System.ArgumentNullException("pointArgs");
			}

			DiagramView view = this.ActiveDiagramView;
			if (view != null)
			{
				MouseAction actionToActivate = null;
				// The toolbox item's filter string decides which connect action is active.
				// "Flow.1.0" takes precedence over "CommentSubjects.1.0" when an item supports
				// both.
				if (view.SelectedToolboxItemSupportsFilterString(ActivityToolboxHelperBase.FlowFilterString))
				{
					if (this.flowConnectAction == null)
					{
						this.flowConnectAction = new FlowConnectAction(this);
						this.flowConnectAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					actionToActivate = this.flowConnectAction;
				}
				else if (view.SelectedToolboxItemSupportsFilterString(ActivityToolboxHelperBase.CommentSubjectsFilterString))
				{
					if (this.commentSubjectsConnectAction == null)
					{
						this.commentSubjectsConnectAction = new CommentSubjectsConnectAction(this);
						this.commentSubjectsConnectAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					actionToActivate = this.commentSubjectsConnectAction;
				}
				else
				{
					// With no connector tool selected, any active connect action is cleared so the
					// default mouse behaviour applies.
					actionToActivate = null;
				}
				
				// The view is only reassigned when the action changes, so entering the view again
				// does not restart an action that is already active.
				if (pointArgs.DiagramClientView.ActiveMouseAction != actionToActivate)
				{
					pointArgs.DiagramClientView.ActiveMouseAction = actionToActivate;
				}
			}
		}

		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			DiagramView view = this.ActiveDiagramView;
			if (view != null && view.Toolbox != null)
			{
				// When a connect gesture ends, the toolbox is told its selected item was used.
				// This lets the toolbox reset or keep the tool according to its own settings.
				view.Toolbox.SelectedToolboxItemUsed();
			}
		}

		/// <summary>
		/// Clean up any resources that may have been created by the diagram.
		/// </summary>
		/// <param name="disposing">true if the method called by user code</param>
		protected override void Dispose(bool disposing)
		{
			// base.Dispose runs in the finally block, so it is still called even if disposing one
			// of the actions throws.
			try
			{
				if (disposing)
				{
					if (flowConnectAction != null)
					{
						this.flowConnectAction.Dispose();
						this.flowConnectAction = null;
					}
					if (commentSubjectsConnectAction != null)
					{
						this.commentSubjectsConnectAction.Dispose();
						this.commentSubjectsConnectAction = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#endregion
	}
}
