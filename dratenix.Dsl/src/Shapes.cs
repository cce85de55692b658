using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	#region dratenixDiagram
	/// <summary>
	/// The diagram of a persistent object model. Its subject is the PersistentObjectModel, so a tool
	/// dropped on the diagram merges into the model, and FixUpDiagram places the shapes of the
	/// model's elements on it.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("5a4a1f4d-dafa-4678-bd84-0381100f03fd")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.dratenixDiagram.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public partial class dratenixDiagram : Diagram
	{
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x5a4a1f4d, 0xdafa, 0x4678, 0xbd, 0x84, 0x03, 0x81, 0x10, 0x0f, 0x03, 0xfd);
		public dratenixDiagram(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments) { }
		public dratenixDiagram(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments) { }

		#region ShapeFields support
		/// <summary>
		/// Static: the fields are built once, and building them registers the decorator maps of the
		/// shapes shown on this diagram, before any of those shapes builds its decorators.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		public override IList<ShapeField> ShapeFields
		{
			get { return dratenixDiagram.shapeFields ?? (dratenixDiagram.shapeFields = this.CreateShapeFields()); }
		}

		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			PersistentObjectShape.DecoratorsInitialized += new EventHandler(NameDecoratorMap.OnDecoratorsInitialized);
			PersistentRootObjectShape.DecoratorsInitialized += new EventHandler(NameDecoratorMap.OnDecoratorsInitialized);
			CommentBoxShape.DecoratorsInitialized += new EventHandler(CommentBoxShapeDecoratorMap.OnDecoratorsInitialized);
		}
		#endregion

		#region Add/Remove child support
		/// <summary>
		/// Every element handed to the diagram gets a shape if CreateChildShape knows its type.
		/// </summary>
		protected override bool ShouldAddShapeForElement(ModelElement element)
		{
			return true;
		}

		/// <summary>
		/// Connectors are attached to the shapes of their link's two ends; other shapes need nothing more.
		/// </summary>
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			BinaryLinkShape connector = child as BinaryLinkShape;
			if (connector == null)
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
			}
			else
			{
				NodeShape source;
				NodeShape target;
				GetSourceAndTargetForConnector(connector, out source, out target);
				connector.Connect(source, target);
			}
		}

		/// <summary>
		/// The shapes on this diagram of the connector's link ends (source first); null for an end that
		/// has none here.
		/// </summary>
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
		{
			sourceShape = null;
			targetShape = null;
			ElementLink link = connector.ModelElement as ElementLink;
			if (link != null && link.LinkedElements.Count == 2)
			{
				sourceShape = GetShapeOnThisDiagram(link.LinkedElements[0]);
				targetShape = GetShapeOnThisDiagram(link.LinkedElements[1]);
			}
		}

		private NodeShape GetShapeOnThisDiagram(ModelElement element)
		{
			// An element may be shown on several diagrams; only a shape on this one is an end here.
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

		/// <summary>
		/// Creates the shape or connector of an element; null for elements that are not drawn.
		/// </summary>
		protected override ShapeElement CreateChildShape(ModelElement element)
		{
			NodeShape node = null;
			if (element is PersistentRootObject)
			{
				node = new PersistentRootObjectShape(this.Partition);
			}
			else if (element is PersistentObject)
			{
				node = new PersistentObjectShape(this.Partition);
			}
			else if (element is Comment)
			{
				node = new CommentBoxShape(this.Partition);
			}
			if (node != null)
			{
				node.Size = node.DefaultSize;
				return node;
			}
			// Connectors get no size: they follow the shapes they connect.
			if (element is Association)
			{
				return new AssociationConnector(this.Partition);
			}
			if (element is Containment)
			{
				return new ContainmentConnector(this.Partition);
			}
			if (element is Generalization)
			{
				return new GeneralizationConnector(this.Partition);
			}
			if (element is CommentsReferencePersistentObjectBases)
			{
				return new CommentConnector(this.Partition);
			}
			return base.CreateChildShape(element);
		}
		#endregion

		#region Decorator initialization
		internal static class NameDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				// The header of a class shape shows the class name.
				AssociatedPropertyInfo assocProp = new AssociatedPropertyInfo(global::dratenix.Dsl.NamedElement.NameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, assocProp);
			}
		}
		internal static class CommentBoxShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				AssociatedPropertyInfo assocProp = new AssociatedPropertyInfo(global::dratenix.Dsl.Comment.TextDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Comment").AssociateValueWith(shape.Store, assocProp);
			}
		}
		#endregion

		#region Custom mouse actions
		/// <summary>
		/// One connect action per connector tool, created on first use and kept for the diagram's lifetime.
		/// </summary>
		private AssociationConnectAction associationConnectAction;
		private ContainmentConnectAction containmentConnectAction;
		private GeneralizationConnectAction generalizationConnectAction;
		private CommentLinkConnectAction commentLinkConnectAction;

		/// <summary>
		/// Called when the mouse enters the view: the selected toolbox item's filter string picks the
		/// connect action; no connector tool means no action.
		/// </summary>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null)
			{
				throw new global::System.ArgumentNullException("pointArgs");
			}
			DiagramView view = this.ActiveDiagramView;
			if (view != null)
			{
				MouseAction actionToActivate = null;
				if (view.SelectedToolboxItemSupportsFilterString(dratenixToolboxHelperBase.AssociationFilterString))
				{
					actionToActivate = this.associationConnectAction ?? (this.associationConnectAction = new AssociationConnectAction(this));
				}
				else if (view.SelectedToolboxItemSupportsFilterString(dratenixToolboxHelperBase.ContainmentFilterString))
				{
					actionToActivate = this.containmentConnectAction ?? (this.containmentConnectAction = new ContainmentConnectAction(this));
				}
				else if (view.SelectedToolboxItemSupportsFilterString(dratenixToolboxHelperBase.GeneralizationFilterString))
				{
					actionToActivate = this.generalizationConnectAction ?? (this.generalizationConnectAction = new GeneralizationConnectAction(this));
				}
				else if (view.SelectedToolboxItemSupportsFilterString(dratenixToolboxHelperBase.CommentLinkFilterString))
				{
					actionToActivate = this.commentLinkConnectAction ?? (this.commentLinkConnectAction = new CommentLinkConnectAction(this));
				}
				if (pointArgs.DiagramClientView.ActiveMouseAction != actionToActivate)
				{
					pointArgs.DiagramClientView.ActiveMouseAction = actionToActivate;
				}
			}
		}
		#endregion
	}
	#endregion

	#region AssociationConnector
	/// <summary>
	/// Connector for Association links, with the multiplicity and role name of each end as text
	/// decorators (the same four as ContainmentConnector); DecoratorPropertyChanged keeps their texts.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("1844b752-6778-467b-af4f-c7d386a022ae")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.AssociationConnector.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public partial class AssociationConnector : BinaryLinkShape
	{
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x1844b752, 0x6778, 0x467b, 0xaf, 0x4f, 0xc7, 0xd3, 0x86, 0xa0, 0x22, 0xae);
		public AssociationConnector(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments) { }
		public AssociationConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments) { }

		private static StyleSet classStyleSet;
		protected override StyleSet ClassStyleSet
		{
			get { return AssociationConnector.classStyleSet ?? (AssociationConnector.classStyleSet = this.CreateClassStyleSet()); }
		}

		private static IList<ShapeField> shapeFields;
		public override IList<ShapeField> ShapeFields
		{
			get { return AssociationConnector.shapeFields ?? (AssociationConnector.shapeFields = this.CreateShapeFields()); }
		}

		private static IList<Decorator> decorators;
		public override IList<Decorator> Decorators
		{
			get { return AssociationConnector.decorators ?? (AssociationConnector.decorators = this.CreateDecorators()); }
		}

		/// <summary>
		/// Finds a decorator of the connector class by name, e.g. "SourceRoleName".
		/// </summary>
		public static Decorator FindAssociationConnectorDecorator(string decoratorName)
		{
			return AssociationConnector.decorators == null ? null : ShapeElement.FindDecorator(AssociationConnector.decorators, decoratorName);
		}

		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PenSettings penSettings = new PenSettings();
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkGreen);
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, penSettings);
		}

		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// The field names are the PersistentRelation property names they show.
			string[] names = { "SourceMultiplicity", "SourceRoleName", "TargetMultiplicity", "TargetRoleName" };
			ConnectorDecoratorPosition[] positions = { ConnectorDecoratorPosition.SourceBottom, ConnectorDecoratorPosition.SourceTop, ConnectorDecoratorPosition.TargetBottom, ConnectorDecoratorPosition.TargetTop };
			for (int i = 0; i < names.Length; i++)
			{
				decorators.Add(new ConnectorDecorator(PersistentObjectBaseShapes.CreateTextField(names[i]), positions[i], PointD.Empty));
			}
		}
	}
	#endregion

	#region CommentBoxShape
	/// <summary>
	/// Shape of a Comment: a box showing the comment's text.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("bf0050fd-f179-4d95-9237-618de5470af4")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.CommentBoxShape.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public partial class CommentBoxShape : NodeShape
	{
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xbf0050fd, 0xf179, 0x4d95, 0x92, 0x37, 0x61, 0x8d, 0xe5, 0x47, 0x0a, 0xf4);
		public CommentBoxShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments) { }
		public CommentBoxShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments) { }

		private static StyleSet classStyleSet;
		protected override StyleSet ClassStyleSet
		{
			get { return CommentBoxShape.classStyleSet ?? (CommentBoxShape.classStyleSet = this.CreateClassStyleSet()); }
		}

		private static IList<ShapeField> shapeFields;
		public override IList<ShapeField> ShapeFields
		{
			get { return CommentBoxShape.shapeFields ?? (CommentBoxShape.shapeFields = this.CreateShapeFields()); }
		}

		private static IList<Decorator> decorators;
		/// <summary>
		/// Raised once, when the decorator list is first built; the diagram's decorator map binds the
		/// comment text then.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		public override IList<Decorator> Decorators
		{
			get
			{
				if (CommentBoxShape.decorators == null)
				{
					CommentBoxShape.decorators = this.CreateDecorators();
					if (CommentBoxShape.DecoratorsInitialized != null)
					{
						CommentBoxShape.DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return CommentBoxShape.decorators;
			}
		}

		public override SizeD DefaultSize
		{
			get { return new SizeD(1.25, 0.75); }
		}

		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Khaki);
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);
			PenSettings penSettings = new PenSettings();
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Brown);
			classStyleSet.OverridePen(DiagramPens.ShapeOutline, penSettings);
		}

		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			shapeFields.Add(PersistentObjectBaseShapes.CreateTextField("Comment"));
		}

		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			ShapeField commentField = ShapeElement.FindShapeField(shapeFields, "Comment");
			decorators.Add(new ShapeDecorator(commentField, ShapeDecoratorPosition.Center, PointD.Empty));
		}
	}
	#endregion

	#region PersistentObjectShape
	/// <summary>
	/// Shape of a PersistentObject: the name as header, a Properties and a Methods compartment.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("b69c8cb8-1de5-4201-a9a7-df1ddff131f6")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectShape.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public partial class PersistentObjectShape : CompartmentShape
	{
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xb69c8cb8, 0x1de5, 0x4201, 0xa9, 0xa7, 0xdf, 0x1d, 0xdf, 0xf1, 0x31, 0xf6);
		public PersistentObjectShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments) { }
		public PersistentObjectShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments) { }

		private static StyleSet classStyleSet;
		protected override StyleSet ClassStyleSet
		{
			get { return PersistentObjectShape.classStyleSet ?? (PersistentObjectShape.classStyleSet = this.CreateClassStyleSet()); }
		}

		private static IList<ShapeField> shapeFields;
		public override IList<ShapeField> ShapeFields
		{
			get { return PersistentObjectShape.shapeFields ?? (PersistentObjectShape.shapeFields = this.CreateShapeFields()); }
		}

		private static IList<Decorator> decorators;
		/// <summary>
		/// Raised once, when the decorator list is first built; the diagram's decorator map binds the
		/// header to the name then.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		public override IList<Decorator> Decorators
		{
			get
			{
				if (PersistentObjectShape.decorators == null)
				{
					PersistentObjectShape.decorators = this.CreateDecorators();
					if (PersistentObjectShape.DecoratorsInitialized != null)
					{
						PersistentObjectShape.DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return PersistentObjectShape.decorators;
			}
		}

		public override SizeD DefaultSize
		{
			get { return new SizeD(1.5, 1.0); }
		}

		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PersistentObjectBaseShapes.InitializeResources(classStyleSet, global::System.Drawing.KnownColor.LightSteelBlue);
		}

		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			PersistentObjectBaseShapes.InitializeShapeFields(shapeFields);
		}

		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			PersistentObjectBaseShapes.InitializeDecorators(shapeFields, decorators);
		}

		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			return PersistentObjectBaseShapes.GetCompartmentDescriptions(base.GetCompartmentDescriptions());
		}

		protected override CompartmentMapping[] GetCompartmentMappings(Type melType)
		{
			if (melType == null) throw new ArgumentNullException("melType");
			return typeof(PersistentObject).IsAssignableFrom(melType) ? PersistentObjectBaseShapes.GetCompartmentMappings(base.GetCompartmentMappings(melType)) : new CompartmentMapping[0];
		}
	}
	#endregion

	#region PersistentRootObjectShape
	/// <summary>
	/// Shape of the PersistentRootObject: the name as header, a Properties and a Methods compartment.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("d79da4d3-ad84-4b20-b803-94e4a70c0455")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentRootObjectShape.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public partial class PersistentRootObjectShape : CompartmentShape
	{
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xd79da4d3, 0xad84, 0x4b20, 0xb8, 0x03, 0x94, 0xe4, 0xa7, 0x0c, 0x04, 0x55);
		public PersistentRootObjectShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments) { }
		public PersistentRootObjectShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments) { }

		private static StyleSet classStyleSet;
		protected override StyleSet ClassStyleSet
		{
			get { return PersistentRootObjectShape.classStyleSet ?? (PersistentRootObjectShape.classStyleSet = this.CreateClassStyleSet()); }
		}

		private static IList<ShapeField> shapeFields;
		public override IList<ShapeField> ShapeFields
		{
			get { return PersistentRootObjectShape.shapeFields ?? (PersistentRootObjectShape.shapeFields = this.CreateShapeFields()); }
		}

		private static IList<Decorator> decorators;
		/// <summary>
		/// Raised once, when the decorator list is first built; the diagram's decorator map binds the
		/// header to the name then.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		public override IList<Decorator> Decorators
		{
			get
			{
				if (PersistentRootObjectShape.decorators == null)
				{
					PersistentRootObjectShape.decorators = this.CreateDecorators();
					if (PersistentRootObjectShape.DecoratorsInitialized != null)
					{
						PersistentRootObjectShape.DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return PersistentRootObjectShape.decorators;
			}
		}

		public override SizeD DefaultSize
		{
			get { return new SizeD(1.5, 1.0); }
		}

		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			// The root object stands out from the other classes by its colour.
			PersistentObjectBaseShapes.InitializeResources(classStyleSet, global::System.Drawing.KnownColor.Gold);
		}

		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			PersistentObjectBaseShapes.InitializeShapeFields(shapeFields);
		}

		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			PersistentObjectBaseShapes.InitializeDecorators(shapeFields, decorators);
		}

		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			return PersistentObjectBaseShapes.GetCompartmentDescriptions(base.GetCompartmentDescriptions());
		}

		protected override CompartmentMapping[] GetCompartmentMappings(Type melType)
		{
			if (melType == null) throw new ArgumentNullException("melType");
			return typeof(PersistentRootObject).IsAssignableFrom(melType) ? PersistentObjectBaseShapes.GetCompartmentMappings(base.GetCompartmentMappings(melType)) : new CompartmentMapping[0];
		}
	}
	#endregion

	#region PersistentObjectBaseShapes
	/// <summary>
	/// What the two class shapes share: the name header and the "PropertiesCompartment" and
	/// "MethodsCompartment" compartments, whose rows are the names of the class's properties and methods.
	/// The compartment names must match the ones the compartment rules refresh. Also the text field
	/// set-up that every dratenix shape and connector uses.
	/// </summary>
	internal static class PersistentObjectBaseShapes
	{
		internal const string PropertiesCompartment = "PropertiesCompartment";
		internal const string MethodsCompartment = "MethodsCompartment";

		internal static void InitializeResources(StyleSet classStyleSet, global::System.Drawing.KnownColor background)
		{
			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(background);
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);
		}

		internal static void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			shapeFields.Add(CreateTextField("Name"));
		}

		/// <summary>The text field of every text on the dratenix shapes and connectors: empty, one line, editable, sized to its text.</summary>
		internal static TextField CreateTextField(string name)
		{
			TextField field = new TextField(name);
			field.DefaultText = string.Empty;
			field.DefaultFocusable = true;
			field.DefaultAutoSize = true;
			field.AnchoringBehavior.MinimumHeightInLines = 1;
			field.AnchoringBehavior.MinimumWidthInCharacters = 1;
			field.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			return field;
		}

		internal static void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			decorators.Add(new ShapeDecorator(ShapeElement.FindShapeField(shapeFields, "Name"), ShapeDecoratorPosition.InnerTopCenter, PointD.Empty));
		}

		internal static CompartmentDescription[] GetCompartmentDescriptions(CompartmentDescription[] baseDescriptions)
		{
			List<CompartmentDescription> descriptions = new List<CompartmentDescription>(baseDescriptions ?? new CompartmentDescription[0]);
			descriptions.Add(new ElementListCompartmentDescription(PropertiesCompartment, "Properties", global::System.Drawing.Color.LightGray, false, global::System.Drawing.Color.White, false, null, null, false));
			descriptions.Add(new ElementListCompartmentDescription(MethodsCompartment, "Methods", global::System.Drawing.Color.LightGray, false, global::System.Drawing.Color.LightBlue, false, null, null, false));
			return descriptions.ToArray();
		}

		internal static CompartmentMapping[] GetCompartmentMappings(CompartmentMapping[] baseMappings)
		{
			List<CompartmentMapping> mappings = new List<CompartmentMapping>(baseMappings ?? new CompartmentMapping[0]);
			mappings.Add(new ElementListCompartmentMapping(PropertiesCompartment, NamedElement.NameDomainPropertyId, Property.DomainClassId, GetElementsForPropertiesCompartment, null, null, null));
			mappings.Add(new ElementListCompartmentMapping(MethodsCompartment, NamedElement.NameDomainPropertyId, Method.DomainClassId, GetElementsForMethodsCompartment, null, null, null));
			return mappings.ToArray();
		}

		internal static IList GetElementsForPropertiesCompartment(ModelElement element)
		{
			return new List<Property>(((PersistentObjectBase)element).Properties);
		}

		internal static IList GetElementsForMethodsCompartment(ModelElement element)
		{
			return new List<Method>(((PersistentObjectBase)element).Methods);
		}
	}
	#endregion
}
