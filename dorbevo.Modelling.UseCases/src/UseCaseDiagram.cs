/*
 * Supplies the use case diagram's shapes and connector tools. CreateChildShape picks a shape class
 * for each model element type. OnChildConfiguring then attaches each binary link shape to the node
 * shapes of its two linked elements, found on this diagram by GetSourceAndTargetForConnector and
 * GetEndShapesForConnector. InitializeShapeFields binds shape decorators to domain properties.
 * OnViewMouseEnter turns the selected toolbox item into a cached connect action, and Dispose
 * releases those actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;
using System.ComponentModel;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Represents a UseCaseDiagram in the dorbevo.Modelling.UseCases domain model.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("5dc2f7f0-2cd6-447e-a001-74eeac694c10")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.UseCaseDiagram.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.UseCaseDiagram.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	public class UseCaseDiagram : Diagram
	{
		#region Constructor, domain class Id
		/// <summary>
		/// UseCaseDiagram domain class id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x5dc2f7f0, 0x2cd6, 0x447e, 0xa0, 0x01, 0x74, 0xee, 0xac, 0x69, 0x4c, 0x10);
		#endregion	

		#region Style sets and Shape maps

		/// <summary>
		/// Static, so one style set is shared by every UseCaseDiagram instance. It is built by
		/// CreateClassStyleSet on the first read of ClassStyleSet and reused after that.
		/// </summary>
		private static StyleSet classStyleSet;
		/// <summary>
		/// The StyleSet associated with the dorbevo.Modelling.UseCases.UseCaseDiagram type.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		/// <summary>
		/// Static cache like classStyleSet: base.CreateShapeFields runs on the first read of
		/// ShapeFields only, and later reads by any instance return the same list.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// Get the ShapeFields available for this diagram.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		#endregion

		#region Minimal Overrides

		/// <summary>
		/// AutoSize all child shapes.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes { get { return true; }}

		/// <summary>
		/// Determine if a model element should automatically add a shape to the diagram. 
		/// </summary>
		protected override bool ShouldAddShapeForElement(ModelElement element)
		{
			// Every element is accepted here. CreateChildShape decides which shape it gets and
			// falls back to the base implementation for types it does not recognise.
			return true;
		}

		#endregion

		#region Connection Builders

		/// <summary>
		/// Make sure autoconnected links get connected
		/// </summary>
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			// Link shapes are connected explicitly to the node shapes of their ends. Any other
			// child gets the base configuration instead.
			BinaryLinkShape binaryLinkShape = child as BinaryLinkShape;
			if (binaryLinkShape != null)
			{
				// Get shapes
				NodeShape sourceShape;
				NodeShape targetShape;
				GetSourceAndTargetForConnector(binaryLinkShape, out sourceShape, out targetShape);
				binaryLinkShape.Connect(sourceShape, targetShape);
			}
			else
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
			}
		}

		/// <summary>
		/// Find the shapes for the two ends of a connector.
		/// </summary>
		/// <param name="connector">The connector.</param>
		/// <param name="sourceShape">(output) The shape for end of the link that is part of the source role.</param>
		/// <param name="targetShape">(output) The shape for end of the link that is part of the target role.</param>
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
		{
			// Both outputs start null, so the test below is always true and both ends come from
			// GetEndShapesForConnector: index 0 becomes the source shape and index 1 the target
			// shape.
			sourceShape = null;
			targetShape = null;

			if (sourceShape == null || targetShape == null)
			{
				NodeShape[] ends = GetEndShapesForConnector(connector);
				if (sourceShape == null)
				{
					sourceShape = ends[0];
				}
				if (targetShape == null)
				{
					targetShape = ends[1];
				}
			}
		}

		// Helper function for connecting a connector
		private NodeShape[] GetEndShapesForConnector(BinaryLinkShape connector)
		{
			// The returned array always has two entries. Each entry stays null unless the
			// connector's model element is an ElementLink with exactly two linked elements and
			// that element has a NodeShape on this diagram.
			ElementLink modelLink = (connector.ModelElement as ElementLink);
			NodeShape fromEnd = null;
			NodeShape toEnd = null;

			if (modelLink != null)
			{
				ReadOnlyCollection<ModelElement> ends = modelLink.LinkedElements;
				if (ends.Count == 2)
				{
					// Shapes are matched against this diagram so that a shape of the same element
					// on another diagram is not picked.
					Diagram diagram = this.Diagram;

					// Find the shapes for each end of the link.
					// Note: This code assumes there will only be one shape for now.
					foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(ends[0]))
					{
						NodeShape shape = pel as NodeShape;
						if (shape != null && shape.Diagram == diagram)
						{
							fromEnd = shape;
							break;
						}
					}
					// Same search for ends[1], giving the to end.
					foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(ends[1]))
					{
						NodeShape shape = pel as NodeShape;
						if (shape != null && shape.Diagram == diagram)
						{
							toEnd = shape;
							break;
						}
					}
				}
			}
			return new NodeShape[2] { fromEnd, toEnd };
		}
		#endregion

		#region Child Shape Creation

		/// <summary>
		/// Create a shape based on a specific model element.
		/// </summary>
		protected override ShapeElement CreateChildShape(ModelElement element)
		{
			// Node element types get a new shape sized to its DefaultSize. Link element types
			// further down get connectors with no size set, because their geometry comes from
			// being connected in OnChildConfiguring.
			if (element is global::dorbevo.Modelling.UseCases.Actor)
			{
#pragma warning disable 219
				ActorShape actorShape = new ActorShape(this.Partition);
#pragma warning restore 219
				if (actorShape != null) actorShape.Size = actorShape.DefaultSize;
				return actorShape;
			}

			if (element is global::dorbevo.Modelling.UseCases.UseCase)
			{
#pragma warning disable 219
				UseCaseShape useCaseShape = new UseCaseShape(this.Partition);
#pragma warning restore 219
				if (useCaseShape != null) useCaseShape.Size = useCaseShape.DefaultSize;
				return useCaseShape;
			}

			if (element is global::dorbevo.Modelling.UseCases.Comment)
			{
#pragma warning disable 219
				CommentBoxShape commentBoxShape = new CommentBoxShape(this.Partition);
#pragma warning restore 219
				if (commentBoxShape != null) commentBoxShape.Size = commentBoxShape.DefaultSize;
				return commentBoxShape;
			}

			// From here on the created shapes are connectors. OnChildConfiguring later connects
			// them to the shapes found for the link's two linked elements.
			if (element is global::dorbevo.Modelling.UseCases.CommentSubjects)
			{
				CommentConnector commentConnector = new CommentConnector(this.Partition);
				return commentConnector;
			}

			if (element is global::dorbevo.Modelling.UseCases.Association)
			{
				AssociationConnector associationShape = new AssociationConnector(this.Partition);
				return associationShape;
			}

			if (element is global::dorbevo.Modelling.UseCases.Extend)
			{
				ExtendLink extendShape = new ExtendLink(this.Partition);
				return extendShape;
			}

			if (element is global::dorbevo.Modelling.UseCases.Include)
			{
				IncludeLink includeShape = new IncludeLink(this.Partition);
				return includeShape;
			}

			if (element is global::dorbevo.Modelling.UseCases.Generalization)
			{
				GeneralizationLink generalizationShape = new GeneralizationLink(this.Partition);
				return generalizationShape;
			}

			// Element types not matched above get whatever shape the base diagram creates.
			return base.CreateChildShape(element);
		}
		#endregion

		#region Hit Testing

		/// <summary>
		/// Initialize the shape fields and register the decorator maps.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// Each handler below runs when a shape class raises DecoratorsInitialized. It finds a
			// decorator by name and associates it with a domain property, so the decorator shows
			// that property's value.
			base.InitializeShapeFields(shapeFields);

			// Associate the decorators of the shapes with the domain properties they display.
			CommentBoxShape.DecoratorsInitialized += new EventHandler(CommentBoxShapeDecoratorMap.OnDecoratorsInitialized);
			UseCaseShape.DecoratorsInitialized += new EventHandler(UseCaseShapeDecoratorMap.OnDecoratorsInitialized);
			ActorShape.DecoratorsInitialized += new EventHandler(ActorShapeDecoratorMap.OnDecoratorsInitialized);
			AssociationConnector.DecoratorsInitialized += new EventHandler(AssociationConnectorDecoratorMap.OnDecoratorsInitialized);
		}

		internal static class CommentBoxShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				// A comment box's "Comment" decorator shows the element's Description property,
				// not its Name.
				AssociatedPropertyInfo propertyInfo = new AssociatedPropertyInfo(NamedElement.DescriptionDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Comment").AssociateValueWith(shape.Store, propertyInfo);
			}
		}

		internal static class UseCaseShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				AssociatedPropertyInfo propertyInfo = new AssociatedPropertyInfo(NamedElement.NameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, propertyInfo);
			}
		}

		internal static class ActorShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				AssociatedPropertyInfo propertyInfo = new AssociatedPropertyInfo(NamedElement.NameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, propertyInfo);
			}
		}

		internal static class AssociationConnectorDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				// An association connector shows the source multiplicity in its "SourceLabel"
				// decorator and the target multiplicity in its "TargetLabel" decorator.
				AssociatedPropertyInfo propertyInfo = new AssociatedPropertyInfo(Association.SourceMultiplicityDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "SourceLabel").AssociateValueWith(shape.Store, propertyInfo);
				propertyInfo = new AssociatedPropertyInfo(global::dorbevo.Modelling.UseCases.Association.TargetMultiplicityDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "TargetLabel").AssociateValueWith(shape.Store, propertyInfo);
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// UseCaseDiagram Constructor
		/// </summary>
		public UseCaseDiagram(Microsoft.VisualStudio.Modeling.Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// UseCaseDiagram Constructor
		/// </summary>
		public UseCaseDiagram(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Diagram Overrides

		/// <summary>
		/// One connect action per connector tool. Each is created on first use in OnViewMouseEnter,
		/// reused afterwards, and disposed in Dispose.
		/// </summary>
		private AssociationConnectAction associationConnectAction;
		private GeneralizationConnectAction generalizationConnectAction;
		private ExtendConnectAction extendConnectAction;
		private IncludeConnectAction includeConnectAction;
		private CommentSubjectsConnectAction commentSubjectsConnectAction;

		/// <summary>
		/// Requires toolbox items to carry this domain's filter string before they apply to this
		/// diagram.
		/// </summary>
		private static ToolboxItemFilterAttribute[] toolboxFilters = new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(UseCasesToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require) };

		/// <summary>
		/// The toolbox item filters that apply to this diagram.
		/// </summary>
		public override ICollection TargetToolboxItemFilterAttributes
		{
			get
			{
				return toolboxFilters;
			}
		}

		/// <summary>
		/// Called when the mouse moves into a Diagram.
		/// </summary>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null)
			{
				throw new ArgumentNullException("pointArgs");
			}

			DiagramView diagramView = this.ActiveDiagramView;
			if (diagramView != null)
			{
				DiagramClientView clientView = pointArgs.DiagramClientView;
				MouseAction mouseAction;
				// Filter strings are tested in a fixed order: association, generalization, extend,
				// include, comment subjects. The first one the selected toolbox item supports
				// picks the action; if none match, mouseAction is null, which clears any active
				// action.
				if (diagramView.SelectedToolboxItemSupportsFilterString(UseCasesToolboxHelperBase.AssociationFilterString))
				{
					if (associationConnectAction == null)
					{
						associationConnectAction = new AssociationConnectAction(this);
						// The deactivation handler is subscribed only when the action is created,
						// so entering the diagram many times does not add duplicate handlers.
						associationConnectAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					mouseAction = associationConnectAction;
				}
				else if (diagramView.SelectedToolboxItemSupportsFilterString(UseCasesToolboxHelperBase.GeneralizationFilterString))
				{
					if (generalizationConnectAction == null)
					{
						generalizationConnectAction = new GeneralizationConnectAction(this);
						generalizationConnectAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					mouseAction = generalizationConnectAction;
				}
				else if (diagramView.SelectedToolboxItemSupportsFilterString(UseCasesToolboxHelperBase.ExtendFilterString))
				{
					if (extendConnectAction == null)
					{
						extendConnectAction = new ExtendConnectAction(this);
						extendConnectAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					mouseAction = extendConnectAction;
				}
				else if (diagramView.SelectedToolboxItemSupportsFilterString(UseCasesToolboxHelperBase.IncludeFilterString))
				{
					if (includeConnectAction == null)
					{
						includeConnectAction = new IncludeConnectAction(this);
						includeConnectAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					mouseAction = includeConnectAction;
				}
				else if (diagramView.SelectedToolboxItemSupportsFilterString(UseCasesToolboxHelperBase.CommentSubjectsFilterString))
				{
					if (commentSubjectsConnectAction == null)
					{
						commentSubjectsConnectAction = new CommentSubjectsConnectAction(this);
						commentSubjectsConnectAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					mouseAction = commentSubjectsConnectAction;
				}
				else
				{
					mouseAction = null;
				}

				// Assigning only on change leaves an action already in progress untouched when the
				// mouse re-enters the view.
				if (clientView.ActiveMouseAction != mouseAction)
				{
					clientView.ActiveMouseAction = mouseAction;
				}
			}
		}

		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			// Runs when any connect action ends and reports the selected toolbox item as used,
			// when a view and toolbox are present.
			DiagramView diagramView = this.ActiveDiagramView;
			if (diagramView != null && diagramView.Toolbox != null)
			{
				// Tell the toolbox that the selected item was used.
				diagramView.Toolbox.SelectedToolboxItemUsed();
			}
		}

		/// <summary>
		/// Dispose the connect actions created by this diagram.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The finally block makes base.Dispose run even if disposing a connect action throws.
			// Each field is nulled after disposal, so a second call skips it.
			try
			{
				if (disposing)
				{
					if (associationConnectAction != null)
					{
						associationConnectAction.Dispose();
						associationConnectAction = null;
					}
					if (generalizationConnectAction != null)
					{
						generalizationConnectAction.Dispose();
						generalizationConnectAction = null;
					}
					if (extendConnectAction != null)
					{
						extendConnectAction.Dispose();
						extendConnectAction = null;
					}
					if (includeConnectAction != null)
					{
						includeConnectAction.Dispose();
						includeConnectAction = null;
					}
					if (commentSubjectsConnectAction != null)
					{
						commentSubjectsConnectAction.Dispose();
						commentSubjectsConnectAction = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
	}
	#endregion
}
