using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;
using dorbevo.Modelling.Components;

namespace dorbevo.Modelling.Components
{
	#region Toolbox / connector filter string helper class

	/// <summary>
	/// The helper class for the Toolbox, initializes and populates the Toolbox with the DomainModel elements and relationships. 
	/// This class can be extended to register additional Toolbox items and/or connectors.
	/// </summary>
	public abstract class ComponentsDesignerToolboxHelperBase
	{
		/// <summary>
		/// Filter string used for the ToolboxItemFilterAttribute applied to all the ComponentsDesignerDomainModel modeling elements
		/// in the toolbox, so that we can check if the toolbox has any of the modeling elements in the toolbox and its activated.
		/// </summary>
		public const string ToolboxFilterString = "ComponentsDesigner.1.0";
		
		/// <summary>
		/// Filter string used for the ToolboxItemFilterAttribute applied to the association relationship connector in
		/// the toolbox, so that this check can be used to check if the selected connector tool is the specific connector.
		/// </summary>
		public const string ConnectionFilterString = "Connection.1.0";
		
		/// <summary>
		/// Filter string used for the ToolboxItemFilterAttribute applied to the generalization relationship connector in
		/// the toolbox, so that this check can be used to check if the selected connector tool is the specific connector.
		/// </summary>
		public const string GeneralizationFilterString = "Generalization.1.0";
		
		/// <summary>
		/// Filter string used for the ToolboxItemFilterAttribute applied to the commentconnector relationship connector in
		/// the toolbox, so that this check can be used to check if the selected connector tool is the specific connector.
		/// </summary>
		public const string CommentConnectorFilterString = "CommentConnector.1.0";

		private IServiceProvider sp;

		/// <summary>
		/// Creates the toolbox helper.
		/// </summary>
		/// <param name="serviceProvider">The service provider used to create the store.</param>
		protected ComponentsDesignerToolboxHelperBase(IServiceProvider serviceProvider)
		{
			if (serviceProvider == null)
				throw new ArgumentNullException("serviceProvider");

			sp = serviceProvider;
		}

		/// <summary>
		/// Gets the service provider.
		/// </summary>
		protected IServiceProvider ServiceProvider
		{
			get { return sp; }
		}

		#region Default toolbox tab initialization data

#region Default toolbox tab.

		/// <summary>
		/// Returns the default Toolbox tab name that should be used by this Designer.
		/// </summary>
		public static string DefaultToolboxTabName
		{
			get
			{
				return ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ComponentsToolboxTab", System.Globalization.CultureInfo.CurrentUICulture);
			}
		}

		/// <summary>
		/// Returns the number of Toolbox items in the default Toolbox tab for this Designer.
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			get { return 7; }
		}
#endregion

		#endregion

		/// <summary>
		/// Creates the Toolbox items and initializes the on the Toolbox.
		/// </summary>
		/// <returns>An IList of all the elements / connectors registered on the Toolbox</returns>
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			List<ModelingToolboxItem> toolboxItemsList = new List<ModelingToolboxItem>();
			
			using (Microsoft.VisualStudio.Modeling.Store store = new Microsoft.VisualStudio.Modeling.Store(ServiceProvider))
			{ 
				store.LoadDomainModels(typeof(Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel), typeof(ComponentsDesignerDomainModel));

				var resourceManager = ComponentsDesignerDomainModel.SingletonResourceManager;
				System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentUICulture;

				using (Transaction tran = store.TransactionManager.BeginTransaction("CreateToolboxItems"))
				{
					toolboxItemsList.Add(new ModelingToolboxItem("ComponentToolboxItem", 1, resourceManager.GetString("ComponentToolboxItem", culture), (System.Drawing.Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("ComponentToolboxBitmap", culture)), "ComponentsToolboxTab", resourceManager.GetString("ComponentsToolboxTab", culture), "CreateComponentF1Keyword", resourceManager.GetString("ComponentToolboxTooltip", culture), CreateElementToolPrototype(store, Component.DomainClassId), new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));
					toolboxItemsList.Add(new ModelingToolboxItem("InPortToolboxItem", 2, resourceManager.GetString("InPortToolboxItem", culture), (System.Drawing.Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("InPortToolboxBitmap", culture)), "ComponentsToolboxTab", resourceManager.GetString("ComponentsToolboxTab", culture), "CreateInPortF1Keyword", resourceManager.GetString("InPortToolboxTooltip", culture), CreateElementToolPrototype(store, InPort.DomainClassId), new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));
					toolboxItemsList.Add(new ModelingToolboxItem("OutPortToolboxItem", 3, resourceManager.GetString("OutPortToolboxItem", culture), (System.Drawing.Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("OutPortToolboxBitmap", culture)), "ComponentsToolboxTab", resourceManager.GetString("ComponentsToolboxTab", culture), "CreateOutPortF1Keyword", resourceManager.GetString("OutPortToolboxTooltip", culture), CreateElementToolPrototype(store, OutPort.DomainClassId), new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));
					toolboxItemsList.Add(new ModelingToolboxItem("ConnectionToolboxItem", 4, resourceManager.GetString("ConnectionToolboxItem", culture), (System.Drawing.Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("ConnectionToolboxBitmap", culture)), "ComponentsToolboxTab", resourceManager.GetString("ComponentsToolboxTab", culture), "ConnectAssociationF1Keyword", resourceManager.GetString("ConnectionToolboxTooltip", culture), (ElementGroupPrototype)null, new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(ConnectionFilterString)}));
					toolboxItemsList.Add(new ModelingToolboxItem("GeneralizationToolboxItem", 5, resourceManager.GetString("GeneralizationToolboxItem", culture), (System.Drawing.Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("GeneralizationToolboxBitmap", culture)), "ComponentsToolboxTab", resourceManager.GetString("ComponentsToolboxTab", culture), "ConnectGeneralizationF1Keyword", resourceManager.GetString("GeneralizationToolboxTooltip", culture), (ElementGroupPrototype)null, new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(GeneralizationFilterString)}));
					toolboxItemsList.Add(new ModelingToolboxItem("CommentToolboxItem", 6, resourceManager.GetString("CommentToolboxItem", culture), (System.Drawing.Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("CommentToolboxBitmap", culture)), "ComponentsToolboxTab", resourceManager.GetString("ComponentsToolboxTab", culture), "ConnectCommentF1Keyword", resourceManager.GetString("CommentToolboxTooltip", culture), CreateElementToolPrototype(store, Comment.DomainClassId), new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));
					toolboxItemsList.Add(new ModelingToolboxItem("CommentConnectorToolboxItem", 7, resourceManager.GetString("CommentConnectorToolboxItem", culture), (System.Drawing.Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("CommentConnectorToolboxBitmap", culture)), "ComponentsToolboxTab", resourceManager.GetString("ComponentsToolboxTab", culture), "ConnectCommentsReferenceTypesF1Keyword", resourceManager.GetString("CommentConnectorToolboxTooltip", culture), (ElementGroupPrototype)null, new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(CommentConnectorFilterString)}));
					tran.Rollback();
				}
			}

			return toolboxItemsList;
		}

		/// <summary>
		/// Creates and returns the prototype of an element that can be placed on the diagram from the Toolbox.
		/// The default implementation returns an ElementGroupPrototype containing an instance of the designated element type.
		/// </summary>
		/// <param name="store">The Store containing the model.</param>
		/// <param name="domainClassId">The DomainClass for the class to instantiate.</param>
		/// <returns>A ElementGroupPrototype for an element on the designer.</returns>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			Microsoft.VisualStudio.Modeling.ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			// create an ElementGroup using the ElementGroupPrototype
			ElementGroup elementGroup = new ElementGroup(store.DefaultPartition);
			elementGroup.AddGraph(element, true);	// the second parameter ensures that contained elements of the specified parent are created as well.
			return elementGroup.CreatePrototype();
		}
	}

	/// <summary>
	/// Class that centralizes all the toolbox and connector string filter registrations.
	/// </summary>
	public class ComponentsDesignerToolboxHelper : ComponentsDesignerToolboxHelperBase
	{
		/// <summary>
		/// Creates the toolbox helper.
		/// </summary>
		/// <param name="serviceProvider">The service provider used to create the store.</param>
		public ComponentsDesignerToolboxHelper(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}

	#endregion

	#region ComponentsDesignerDiagram Diagram

	/// <summary>
	/// ComponentDiagram is responsible for the presentation of the model in diagram form.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.Components.ComponentDiagram.DisplayName", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.ComponentDiagram.Description", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
[global::System.CLSCompliant(true)]
	[DomainObjectId("91fd9df3-b744-4fbc-9ddc-b5b60b16248f")]
	public class ComponentDiagram : global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram
	{
		/// <summary>
		/// ComponentDiagram domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x91fd9df3, 0xb744, 0x4fbc, 0x9d, 0xdc, 0xb5, 0xb6, 0x0b, 0x16, 0x24, 0x8f);

		/// <summary>
		/// The toolbox filters that are applied to this diagram, so that only the tools of this designer are visible.
		/// </summary>
		private static ToolboxItemFilterAttribute[] toolboxFilters = 
			new ToolboxItemFilterAttribute[]
			{
				new ToolboxItemFilterAttribute(ComponentsDesignerToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require)
			};

		#region Constructors

		/// <summary>
		/// Creates a new Diagram.
		/// </summary>
		/// <param name="store">Store where the diagram is to be created.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public ComponentDiagram(Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a new Diagram.
		/// </summary>
		/// <param name="partition">Partition where the diagram is to be created.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public ComponentDiagram(Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region AutoLayout settings

		/// <summary>
		/// The grid size of the diagram.
		/// </summary>
		public override double DefaultGridSize
		{
			get	{ return 0.01; }
		}

		/// <summary>
		/// Child shapes are placed automatically on the diagram.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes
		{
			get { return true; }
		}

		/// <summary>
		/// The diagram supports ports.
		/// </summary>
		public override bool SupportsPorts
		{
			get { return true; }
		}
		#endregion

		/// <summary>
		/// Test if an element should create a shape when it is added to the diagram.
		/// Returning true indicates that a shape should be created.
		/// Returning false indicates that a shape should not be created.
		/// By default this method will return true for ElementLinks and false for any other element types.
		/// </summary>
		/// <param name="element">The element to be tested.</param>
		/// <returns>Returns true if a shape should be created.</returns>

		protected override bool ShouldAddShapeForElement(ModelElement element)
		{
			return true;	// every modeling element is to be created
		}

		/// <summary>
		/// Get the presentation element which is attached on both ends of a connector
		/// This method is used to set both source and target shape for the connector in OnChildConfiguring
		/// </summary>
		/// <param name="connector">The connector shape to get ends for</param>
		/// <param name="sourceShape">The source shape</param>
		/// <param name="targetShape">The target shape</param>
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
		{
			sourceShape = null;
			targetShape = null;

			if (sourceShape == null || targetShape == null)
			{
				// If we are null for either the source or target shape, then try to get it from the ModelElement
				NodeShape[] ret = GetEndShapesForConnector(connector);

				if (sourceShape == null)
					sourceShape = ret[0];
				if (targetShape == null)
					targetShape = ret[1];
			}
		}

		/// <summary>
		/// Gets the presentations of the ends of the connector 
		/// </summary>
		/// <param name="connector"></param>
		/// <returns></returns>
		private NodeShape[] GetEndShapesForConnector(BinaryLinkShape connector)
		{		
			// We want to find source and target shapes for the connector and
			// turn those shapes into the totally-ordered roles player1 and player2.
			// Get the model element from the diagram item.			
			ElementLink linkElement = connector.ModelElement as ElementLink;
			NodeShape linkStartShape = null, linkEndShape = null;
			if (linkElement != null)
			{
				System.Collections.ObjectModel.ReadOnlyCollection<ModelElement> roles = linkElement.LinkedElements;

				if (roles.Count == 2) // If the relationship has two ends
				{
					Diagram thisDiagram = this.Diagram;	// get the current diagram element

					LinkedElementCollection<PresentationElement> list = PresentationViewsSubject.GetPresentation(roles[0]);

					// find the shape that is related to the current diagram
					foreach (PresentationElement pel in list)
					{
						NodeShape nodeShape = pel as NodeShape;

						if (nodeShape != null && nodeShape.Diagram == thisDiagram)
						{
							linkStartShape = nodeShape;
							break;
						}
					}

					list = PresentationViewsSubject.GetPresentation(roles[1]);

					// find the shape that is related to the current diagram
					foreach (PresentationElement pel in list)
					{
						NodeShape nodeShape = pel as NodeShape;

						if (nodeShape != null && nodeShape.Diagram == thisDiagram)
						{
							linkEndShape = nodeShape;
							break;
						}
					}
				}
			}
			
			return new NodeShape[2] { linkStartShape, linkEndShape };
		}

		/// <summary>
		/// OnChildConfiguring is overriden to connect a connection shape
		/// to the actual source and target shapes
		/// </summary>
		/// <param name="child">The child shape being configured</param>
		/// <param name="createdDuringViewFixup">A flag that indicates that
		/// the child is created during view fixup, which is executed at load time (after deserialization)
		/// and copy paste and other scenarios.</param>
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			BinaryLinkShape connector = child as BinaryLinkShape;

			if (connector == null)
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
				return;
			}

			// Make sure we connect the connector to the correct start and end shapes
			NodeShape sourceShape, targetShape;
			GetSourceAndTargetForConnector(connector, out sourceShape, out targetShape);
			connector.Connect(sourceShape, targetShape); // connect the link to the actual shapes on both sides
		}

		#region CreateChildShape Override
		/// <summary>
		/// Creates the shape for an element that is added to the diagram.
		/// Node shapes are created with their default size.
		/// </summary>
		/// <param name="element">The element to create a shape for.</param>
		/// <returns>The created shape.</returns>
		protected override ShapeElement CreateChildShape(ModelElement element)
		{
			if (element is dorbevo.Modelling.Components.InPort)
			{
				InPortShape childShape = new InPortShape(Partition);
				if (childShape != null) childShape.Size = childShape.DefaultSize;
				return childShape;
			}
			else if (element is dorbevo.Modelling.Components.OutPort)
			{
				OutPortShape childShape = new OutPortShape(Partition);
				if (childShape != null) childShape.Size = childShape.DefaultSize;
				return childShape;
			}
			else if (element is dorbevo.Modelling.Components.Component)
			{
				ComponentShape childShape = new ComponentShape(Partition);
				if (childShape != null) childShape.Size = childShape.DefaultSize;
				return childShape;
			}
			else if (element is dorbevo.Modelling.Components.Comment)
			{
				CommentBoxShape childShape = new CommentBoxShape(Partition);
				if (childShape != null) childShape.Size = childShape.DefaultSize;
				return childShape;
			}
			
			// Relationship shapes
			else if (element is Connection)
			{
				AssociationLink childShape = new AssociationLink(Partition);
				return childShape;
			}
			else if (element is CommentReferencesSubjects)
			{
				CommentLink childShape = new CommentLink(Partition);
				return childShape;
			}
			else if (element is Generalization)
			{
				GeneralizationLink childShape = new GeneralizationLink(Partition);
				return childShape;
			}
			
			// We want the diagram to create whatever kind of shape it normally would for the element:
			return base.CreateChildShape(element);
		}
		#endregion

		#region Toolbox and connectors code

		/// <summary>
		/// Gets all the ToolboxItemFilterAttributes that are to be applied to this ComponentsDesignerDiagram,
		/// so that only the custom tools of the ModelingToolbox, that are supported by this class are visible when
		/// this ComponentsDesignerDiagram is active.
		/// </summary>
		public override System.Collections.ICollection TargetToolboxItemFilterAttributes
		{
			get { return toolboxFilters; }
		}
		#endregion

		#region Style Overrides

		private static StyleSet classStyleSet;
		/// <summary>
		/// Returns the class style set.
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

		#endregion

		#region CreateShapeFields
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// Creates the template shape fields for the current Diagram. This method should not be used outside of the diagram class.
		/// </summary>
		/// <returns>A template list of ShapeFields.</returns>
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

		/// <summary>
        /// Initializes the shape fields and registers the decorator mappings of the shapes.
        /// </summary>
        /// <param name="shapeFields">List of presentation fields</param>
        protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
        {
            base.InitializeShapeFields(shapeFields);
			ComponentShape.DecoratorsInitialized += ComponentShapeDecoratorMap.OnDecoratorsInitialized;
			CommentBoxShapeBase.DecoratorsInitialized += CommentBoxShapeDecoratorMap.OnDecoratorsInitialized;
			AssociationLink.DecoratorsInitialized += AssociationLinkDecoratorMap.OnDecoratorsInitialized;
        }

		#region Mouse handling methods
		
		/// <summary>
		/// Provides access to the ConnectAction used to create a Connection. The ConnectAction class
		/// provides builtin handling for drawing a line, snaping to shapes, and creating a connection
		/// using a double click.
		/// </summary>
		private ConnectionConnectAction connectionConnectAction;
		
		/// <summary>
		/// Provides access to the ConnectAction used to create a Generalization. The ConnectAction class
		/// provides builtin handling for drawing a line, snaping to shapes, and creating a connection
		/// using a double click.
		/// </summary>
		private GeneralizationConnectAction generalizationConnectAction;
		
		/// <summary>
		/// Provides access to the ConnectAction used to create a comment connector. The ConnectAction class
		/// provides builtin handling for drawing a line, snaping to shapes, and creating a connection
		/// using a double click.
		/// </summary>
		private CommentConnectorConnectAction commentConnectorConnectAction;
		
		
		/// <summary>
		/// OnViewMouseEnter is called for us when the mouse moves over a diagram.
		/// This is where we want to set the default mouse action based gestures in the
		/// DomainModel. For instance, when they are using the connection tool then we want
		/// the connect action. When using a different tool, we want to go back to the default.
		/// </summary>
		/// <param name="pointArgs">The mouse event</param>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null)
				throw new ArgumentNullException("pointArgs");

			DiagramView view = base.ActiveDiagramView; // get the current view

			if (view != null)
			{
				MouseAction mouseAction = null;
			
				// if one of the connections in the toolbox is selected, then the user is to be allowed
				// to create that type of a connection using the mouse.
				if (view.SelectedToolboxItemSupportsFilterString(ComponentsDesignerToolboxHelper.ConnectionFilterString))
                {
					// Create a new connect action and
                    // set the mouse action deactivation to release the connection tool back to the default no-op
                    if (connectionConnectAction == null)
                    {
                        connectionConnectAction = new ConnectionConnectAction(this);
                        connectionConnectAction.MouseActionDeactivated += OnConnectActionDeactivated;
                    }
                    mouseAction = connectionConnectAction;
                }
				else if (view.SelectedToolboxItemSupportsFilterString(ComponentsDesignerToolboxHelper.GeneralizationFilterString))
                {
					// Create a new connect action and
                    // set the mouse action deactivation to release the connection tool back to the default no-op
                    if (generalizationConnectAction == null)
                    {
                        generalizationConnectAction = new GeneralizationConnectAction(this);
                        generalizationConnectAction.MouseActionDeactivated += OnConnectActionDeactivated;
                    }
                    mouseAction = generalizationConnectAction;
                }
				else if (view.SelectedToolboxItemSupportsFilterString(ComponentsDesignerToolboxHelper.CommentConnectorFilterString))
                {
					// Create a new connect action and
                    // set the mouse action deactivation to release the connection tool back to the default no-op
                    if (commentConnectorConnectAction == null)
                    {
                        commentConnectorConnectAction = new CommentConnectorConnectAction(this);
                        commentConnectorConnectAction.MouseActionDeactivated += OnConnectActionDeactivated;
                    }
                    mouseAction = commentConnectorConnectAction;
                }
				// If the connection tool has been deselected on the toolbox, then we need to activate the default mouseaction.
				else
				{
					mouseAction = null; //set the default mouse action to nothing.
				}
				
				if (pointArgs.DiagramClientView.ActiveMouseAction != mouseAction)
				{
					pointArgs.DiagramClientView.ActiveMouseAction = mouseAction; // activate the mouse action,
				}
			}
		}
		#region Connect action methods
		/// <summary>
		/// The ConnectAction is deactivated, so reset the Toolbox to point on the default pointer, so that
		/// the user or the program can continue modifying the diagram.
		/// </summary>
		/// <param name="sender">this diagram</param>
		/// <param name="e">the EventArgs</param>
		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			DiagramView view = base.ActiveDiagramView;

			if (view != null && view.Toolbox != null)
				view.Toolbox.SelectedToolboxItemUsed();
		}
		#endregion
		#endregion
		
		/// <summary>
		/// Handles the 'Dispose' pattern call.
		/// </summary>
		/// <param name="disposing">Indicates whether we are disposing.</param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (connectionConnectAction != null)
					{
						connectionConnectAction.Dispose();
						connectionConnectAction = null;
					}
					if (generalizationConnectAction != null)
					{
						generalizationConnectAction.Dispose();
						generalizationConnectAction = null;
					}
					if (commentConnectorConnectAction != null)
					{
						commentConnectorConnectAction.Dispose();
						commentConnectorConnectAction = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		
		/// <summary>
		/// Decorator label mapping.
		/// </summary>
		internal static class ComponentShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				// NameTextFieldDecorator
				AssociatedPropertyInfo associatedPropertyInfo1 = new AssociatedPropertyInfo(dorbevo.Modelling.Components.NamedElement.NameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, associatedPropertyInfo1);
			}
		}

		internal static class CommentBoxShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				// CommentTextFieldDecorator
				AssociatedPropertyInfo associatedPropertyInfo1 = new AssociatedPropertyInfo(dorbevo.Modelling.Components.NamedElement.DescriptionDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Comment").AssociateValueWith(shape.Store, associatedPropertyInfo1);
			}
		}

		internal static class AssociationLinkDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				// SourceRoleNameTextFieldDecorator
				AssociatedPropertyInfo associatedPropertyInfo1 = new AssociatedPropertyInfo(dorbevo.Modelling.Components.Connection.SourceRoleNameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "SourceRoleName").AssociateValueWith(shape.Store, associatedPropertyInfo1);
				// TargetRoleNameTextFieldDecorator
				AssociatedPropertyInfo associatedPropertyInfo2 = new AssociatedPropertyInfo(dorbevo.Modelling.Components.Connection.TargetRoleNameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "TargetRoleName").AssociateValueWith(shape.Store, associatedPropertyInfo2);
			}
		}
	}

	#endregion
}
