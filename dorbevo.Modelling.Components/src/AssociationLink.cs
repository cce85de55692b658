using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// The connector the diagram makes for a Connection between two ports, with the connection's
	/// role names at its ends. The decorators are shared by every association link; the diagram
	/// binds them to SourceRoleName and TargetRoleName, and DecoratorPropertyChanged finds them by
	/// name to refresh their text.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("fd2bf054-a159-4648-b5d8-cabf1eeff5da")]
	[DisplayNameResource("dorbevo.Modelling.Components.AssociationLink.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.AssociationLink.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	public partial class AssociationLink : BinaryLinkShape
	{
		static StyleSet classStyleSet = null;
		static IList<ShapeField> shapeFields = null;
		static IList<Decorator> decorators = null;

		/// <summary>
		/// AssociationLink domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xfd2bf054, 0xa159, 0x4648, 0xb5, 0xd8, 0xca, 0xbf, 0x1e, 0xef, 0xf5, 0xda);

		public AssociationLink(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		public AssociationLink(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		protected override StyleSet ClassStyleSet
		{
			get { return classStyleSet ?? (classStyleSet = this.CreateClassStyleSet()); }
		}

		public override IList<ShapeField> ShapeFields
		{
			get { return shapeFields ?? (shapeFields = this.CreateShapeFields()); }
		}

		/// <summary>
		/// Occurs once, when the shared decorators are made.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					if (DecoratorsInitialized != null)
						DecoratorsInitialized(this, EventArgs.Empty);
				}
				return decorators;
			}
		}

		/// <summary>
		/// The shared decorator of that name; null before any association link has made them.
		/// </summary>
		public static Decorator FindAssociationLinkDecorator(string decoratorName)
		{
			if (decorators == null)
				return null;
			return FindDecorator(decorators, decoratorName);
		}

		/// <summary>
		/// An editable text field for each role name, named after the Connection property it shows.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			foreach (string name in new string[] { "SourceRoleName", "TargetRoleName" })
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
			decorators.Add(new ConnectorDecorator(FindShapeField(shapeFields, "SourceRoleName"), ConnectorDecoratorPosition.SourceBottom, PointD.Empty));
			decorators.Add(new ConnectorDecorator(FindShapeField(shapeFields, "TargetRoleName"), ConnectorDecoratorPosition.TargetBottom, PointD.Empty));
		}
	}
}
