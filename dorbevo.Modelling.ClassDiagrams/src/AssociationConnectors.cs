namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using DslDesign = Microsoft.VisualStudio.Modeling.Design;

	/// <summary>
	/// The line of an Association between two classes, with a multiplicity and a role name at each end.
	/// The decorators are shared by every association connector; DecoratorPropertyChanged finds them
	/// by name to refresh their text when the association's ends change.
	/// </summary>
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ClassDiagrams.AssociationConnectorBase.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ClassDiagrams.AssociationConnectorBase.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("c7e3a915-4b2d-4f68-9a0c-2d5e8b1f6a37")]
	[CLSCompliant(true)]
	public abstract class AssociationConnectorBase : BinaryLinkShape
	{
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;

		public static readonly new Guid DomainClassId = new Guid("c7e3a915-4b2d-4f68-9a0c-2d5e8b1f6a37");

		protected AssociationConnectorBase(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PenSettings linePen = new PenSettings();
			linePen.Color = Color.FromKnownColor(KnownColor.Black);
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, linePen);
		}

		protected override StyleSet ClassStyleSet
		{
			get { return classStyleSet ?? (classStyleSet = CreateClassStyleSet()); }
		}

		public override IList<ShapeField> ShapeFields
		{
			get { return shapeFields ?? (shapeFields = base.CreateShapeFields()); }
		}

		/// <summary>
		/// Raised once, when the shared decorators are made; the diagram binds them to the association's properties then.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = base.CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Text fields for the multiplicity and role name at each end, named after the Association properties they show.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			AddEndTextFields(shapeFields, "SourceMultiplicity", "SourceRoleName", "TargetMultiplicity", "TargetRoleName");
		}

		/// <summary>
		/// Adds an empty, editable text field of each name (the texts at a connector's ends).
		/// </summary>
		internal static void AddEndTextFields(IList<ShapeField> shapeFields, params string[] names)
		{
			foreach (string name in names)
			{
				TextField field = new TextField(name);
				field.DefaultText = string.Empty;
				field.DefaultFocusable = true;
				field.DefaultAutoSize = true;
				shapeFields.Add(field);
			}
		}

		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			decorators.Add(new ConnectorDecorator(FindShapeField(shapeFields, "SourceMultiplicity"), ConnectorDecoratorPosition.SourceTop, PointD.Empty));
			decorators.Add(new ConnectorDecorator(FindShapeField(shapeFields, "SourceRoleName"), ConnectorDecoratorPosition.SourceBottom, PointD.Empty));
			decorators.Add(new ConnectorDecorator(FindShapeField(shapeFields, "TargetMultiplicity"), ConnectorDecoratorPosition.TargetTop, PointD.Empty));
			decorators.Add(new ConnectorDecorator(FindShapeField(shapeFields, "TargetRoleName"), ConnectorDecoratorPosition.TargetBottom, PointD.Empty));
		}

		/// <summary>
		/// The shared decorator of that name, or null before any association connector has made them.
		/// </summary>
		public static Decorator FindAssociationConnectorDecorator(string decoratorName)
		{
			return decorators == null ? null : ShapeElement.FindDecorator(decorators, decoratorName);
		}
	}

	/// <summary>
	/// The connector the diagram makes for an Association.
	/// </summary>
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ClassDiagrams.AssociationConnector.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ClassDiagrams.AssociationConnector.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("5d2f8c64-a1e7-4b93-8c05-f3b6d9e2a418")]
	[CLSCompliant(true)]
	public class AssociationConnector : AssociationConnectorBase
	{
		public static readonly new Guid DomainClassId = new Guid("5d2f8c64-a1e7-4b93-8c05-f3b6d9e2a418");

		public AssociationConnector(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		public AssociationConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// The line from an n-ary association's diamond to one of its classes, with the role's
	/// multiplicity and name at the class end.
	/// </summary>
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRoleConnector.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRoleConnector.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("e81b4f2a-6c9d-4e07-b3a5-7f0c2e9d5b16")]
	[CLSCompliant(true)]
	public class MultipleAssociationRoleConnector : BinaryLinkShape
	{
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;

		public static readonly new Guid DomainClassId = new Guid("e81b4f2a-6c9d-4e07-b3a5-7f0c2e9d5b16");

		public MultipleAssociationRoleConnector(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		public MultipleAssociationRoleConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		protected override StyleSet ClassStyleSet
		{
			get { return classStyleSet ?? (classStyleSet = CreateClassStyleSet()); }
		}

		public override IList<ShapeField> ShapeFields
		{
			get { return shapeFields ?? (shapeFields = base.CreateShapeFields()); }
		}

		/// <summary>
		/// Raised once, when the shared decorators are made; the diagram binds them to the role's Multiplicity and RoleName then.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = base.CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			AssociationConnectorBase.AddEndTextFields(shapeFields, "TargetMultiplicity", "TargetRoleName");
		}

		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			decorators.Add(new ConnectorDecorator(FindShapeField(shapeFields, "TargetMultiplicity"), ConnectorDecoratorPosition.TargetTop, PointD.Empty));
			decorators.Add(new ConnectorDecorator(FindShapeField(shapeFields, "TargetRoleName"), ConnectorDecoratorPosition.TargetBottom, PointD.Empty));
		}

		/// <summary>
		/// The shared decorator of that name, or null before any role connector has made them.
		/// </summary>
		public static Decorator FindMultipleAssociationRoleConnectorDecorator(string decoratorName)
		{
			return decorators == null ? null : ShapeElement.FindDecorator(decorators, decoratorName);
		}
	}
}
