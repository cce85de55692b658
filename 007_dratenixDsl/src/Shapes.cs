using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	#region dratenixDiagram
	/// <summary>
	/// The diagram of a persistent object model. Its subject is the PersistentObjectModel, so a tool
	/// dropped on the diagram merges into the model.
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
	}
	#endregion

	#region AssociationConnector
	/// <summary>
	/// Connector for Association links, with the multiplicity and role name of each end as text
	/// decorators (the same four as ContainmentConnector).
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

		private static global::System.Collections.Generic.IList<Decorator> decorators;
		public override global::System.Collections.Generic.IList<Decorator> Decorators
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

		protected override void InitializeDecorators(global::System.Collections.Generic.IList<ShapeField> shapeFields, global::System.Collections.Generic.IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// The field names are the PersistentRelation property names they show.
			string[] names = { "SourceMultiplicity", "SourceRoleName", "TargetMultiplicity", "TargetRoleName" };
			ConnectorDecoratorPosition[] positions = { ConnectorDecoratorPosition.SourceBottom, ConnectorDecoratorPosition.SourceTop, ConnectorDecoratorPosition.TargetBottom, ConnectorDecoratorPosition.TargetTop };
			for (int i = 0; i < names.Length; i++)
			{
				TextField field = new TextField(names[i]);
				field.DefaultText = string.Empty;
				field.DefaultFocusable = true;
				field.DefaultAutoSize = true;
				field.AnchoringBehavior.MinimumHeightInLines = 1;
				field.AnchoringBehavior.MinimumWidthInCharacters = 1;
				field.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
				decorators.Add(new ConnectorDecorator(field, positions[i], PointD.Empty));
			}
		}
	}
	#endregion

	#region CommentBoxShape
	/// <summary>
	/// Shape of a Comment.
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
	}
	#endregion

	#region PersistentObjectShape
	/// <summary>
	/// Shape of a PersistentObject, with a Properties and a Methods compartment.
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
	}
	#endregion

	#region PersistentRootObjectShape
	/// <summary>
	/// Shape of the PersistentRootObject, with a Properties and a Methods compartment.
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
	}
	#endregion
}
