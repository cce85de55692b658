namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using System.Collections.Generic;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using DslDesign = Microsoft.VisualStudio.Modeling.Design;

	/// <summary>
	/// The class diagram of a ModelRoot: a shape for each class, interface, n-ary association and
	/// comment, a connector for each link between them, decorator texts bound to their properties,
	/// and the connect action of the connector tool the user picked.
	/// </summary>
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassDiagramsDiagram.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassDiagramsDiagram.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("a3c85e27-9f14-4d6b-b2e0-8d71c4f5a963")]
	[CLSCompliant(true)]
	public class ClassDiagramsDiagram : Diagram
	{
		#region Constructor, domain class Id
		public static readonly new Guid DomainClassId = new Guid("a3c85e27-9f14-4d6b-b2e0-8d71c4f5a963");

		public ClassDiagramsDiagram(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		public ClassDiagramsDiagram(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Shape fields and decorator maps
		private static IList<ShapeField> shapeFields;

		/// <summary>
		/// The diagram has no fields of its own; making them hooks up the decorator maps of its
		/// shapes and connectors, which bind the texts when each class's decorators are made.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get { return shapeFields ?? (shapeFields = base.CreateShapeFields()); }
		}

		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			ClassShape.DecoratorsInitialized += (sender, e) => Bind(sender, "Name", NamedElement.NameDomainPropertyId);
			InterfaceShape.DecoratorsInitialized += (sender, e) => Bind(sender, "Name", NamedElement.NameDomainPropertyId);
			CommentBoxShape.DecoratorsInitialized += (sender, e) => Bind(sender, "Comment", Comment.TextDomainPropertyId);
			AssociationConnectorBase.DecoratorsInitialized += (sender, e) =>
			{
				Bind(sender, "SourceMultiplicity", Association.SourceMultiplicityDomainPropertyId);
				Bind(sender, "SourceRoleName", Association.SourceRoleNameDomainPropertyId);
				Bind(sender, "TargetMultiplicity", Association.TargetMultiplicityDomainPropertyId);
				Bind(sender, "TargetRoleName", Association.TargetRoleNameDomainPropertyId);
			};
			MultipleAssociationRoleConnector.DecoratorsInitialized += (sender, e) =>
			{
				Bind(sender, "TargetMultiplicity", MultipleAssociationRole.MultiplicityDomainPropertyId);
				Bind(sender, "TargetRoleName", MultipleAssociationRole.RoleNameDomainPropertyId);
			};
		}

		/// <summary>
		/// Makes the named decorator of the sending shape show the property of the shape's subject.
		/// </summary>
		private static void Bind(object sender, string decoratorName, Guid propertyId)
		{
			ShapeElement shape = (ShapeElement)sender;
			Decorator decorator = ShapeElement.FindDecorator(shape.Decorators, decoratorName);
			if (decorator != null)
			{
				decorator.AssociateValueWith(shape.Store, new AssociatedPropertyInfo(propertyId));
			}
		}
		#endregion

		#region Child shapes
		/// <summary>
		/// The shape or connector of each element the diagram shows; null for the others.
		/// </summary>
		protected override ShapeElement CreateChildShape(ModelElement element)
		{
			NodeShape node = null;
			if (element is ModelClass) node = new ClassShape(Partition);
			else if (element is ModelInterface) node = new InterfaceShape(Partition);
			else if (element is MultipleAssociation) node = new MultipleAssociationShape(Partition);
			else if (element is Comment) node = new CommentBoxShape(Partition);
			if (node != null)
			{
				node.Size = node.DefaultSize;
				return node;
			}
			if (element is Association) return new AssociationConnector(Partition);
			if (element is MultipleAssociationRole) return new MultipleAssociationRoleConnector(Partition);
			if (element is AssociationClassRelationship) return new AssociationClassConnector(Partition);
			if (element is Generalization) return new GeneralizationConnector(Partition);
			if (element is Implementation) return new ImplementationConnector(Partition);
			if (element is CommentsReferenceTypes) return new CommentConnector(Partition);
			return base.CreateChildShape(element);
		}

		/// <summary>
		/// A connector is attached to the shapes of its link's two ends on this diagram.
		/// </summary>
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			BinaryLinkShape connector = child as BinaryLinkShape;
			if (connector == null)
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
				return;
			}
			NodeShape source, target;
			GetSourceAndTargetForConnector(connector, out source, out target);
			connector.Connect(source, target);
		}

		/// <summary>
		/// The shapes on this diagram of the connector's link ends (source, target); null for an end not shown here.
		/// </summary>
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
		{
			sourceShape = targetShape = null;
			ElementLink link = connector.ModelElement as ElementLink;
			if (link == null || link.LinkedElements.Count != 2)
			{
				return;
			}
			sourceShape = ShapeOnThisDiagram(link.LinkedElements[0]);
			targetShape = ShapeOnThisDiagram(link.LinkedElements[1]);
		}

		private NodeShape ShapeOnThisDiagram(ModelElement element)
		{
			foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(element))
			{
				NodeShape shape = pel as NodeShape;
				if (shape != null && shape.Diagram == this)
				{
					return shape;
				}
			}
			return null;
		}
		#endregion

		#region Connect actions
		/// <summary>
		/// The connect action of each connector tool, by its toolbox filter string; made on first use.
		/// </summary>
		private readonly Dictionary<string, ConnectAction> connectActions = new Dictionary<string, ConnectAction>();

		private static readonly KeyValuePair<string, Func<Diagram, ConnectAction>>[] connectActionMakers = new KeyValuePair<string, Func<Diagram, ConnectAction>>[]
		{
			new KeyValuePair<string, Func<Diagram, ConnectAction>>("Association.1.0", d => new AssociationConnectAction(d)),
			new KeyValuePair<string, Func<Diagram, ConnectAction>>("Generalization.1.0", d => new GeneralizationConnectAction(d)),
			new KeyValuePair<string, Func<Diagram, ConnectAction>>("AssociationClassRelationship.1.0", d => new AssociationClassRelationshipConnectAction(d)),
			new KeyValuePair<string, Func<Diagram, ConnectAction>>("CommentsReferenceTypes.1.0", d => new CommentsReferenceTypesConnectAction(d)),
		};

		/// <summary>
		/// When the mouse enters the view, the connect action of the selected connector tool (if
		/// any) becomes the view's active mouse action.
		/// </summary>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null)
			{
				throw new ArgumentNullException("pointArgs");
			}
			DiagramView view = this.ActiveDiagramView;
			if (view == null)
			{
				return;
			}
			MouseAction actionToActivate = null;
			foreach (KeyValuePair<string, Func<Diagram, ConnectAction>> maker in connectActionMakers)
			{
				if (view.SelectedToolboxItemSupportsFilterString(maker.Key))
				{
					ConnectAction action;
					if (!connectActions.TryGetValue(maker.Key, out action))
					{
						action = connectActions[maker.Key] = maker.Value(this);
						action.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					actionToActivate = action;
					break;
				}
			}
			if (pointArgs.DiagramClientView.ActiveMouseAction != actionToActivate)
			{
				pointArgs.DiagramClientView.ActiveMouseAction = actionToActivate;
			}
		}

		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			DiagramView view = this.ActiveDiagramView;
			if (view != null && view.Toolbox != null)
			{
				view.Toolbox.SelectedToolboxItemUsed();
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					foreach (ConnectAction action in connectActions.Values)
					{
						action.Dispose();
					}
					connectActions.Clear();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion
	}

	/// <summary>
	/// When an end of a link shown by a connector changes, the connector follows it to the new
	/// end's shape, or goes when that end is unset or not on the diagram.
	/// </summary>
	[RuleOn(typeof(Association), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(MultipleAssociationRole), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(AssociationClassRelationship), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Generalization), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Implementation), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(CommentsReferenceTypes), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			foreach (PresentationViewsSubject presentationLink in PresentationViewsSubject.GetLinksToPresentation(e.ElementLink))
			{
				BinaryLinkShape connector = presentationLink.Presentation as BinaryLinkShape;
				ClassDiagramsDiagram diagram = connector == null ? null : connector.Diagram as ClassDiagramsDiagram;
				if (diagram == null)
				{
					continue;
				}
				NodeShape fromShape = null, toShape = null;
				if (e.NewRolePlayer != null)
				{
					diagram.GetSourceAndTargetForConnector(connector, out fromShape, out toShape);
				}
				if (fromShape == null || toShape == null)
				{
					connector.Delete();
					continue;
				}
				if (fromShape != connector.FromShape)
				{
					connector.FromShape = fromShape;
				}
				if (toShape != connector.ToShape)
				{
					connector.ToShape = toShape;
				}
			}
		}
	}
}
