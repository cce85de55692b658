using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Generated node shape for InPort domain class.
	/// </summary>
	[System.CLSCompliant(true)]
	[DomainObjectId("820b51a0-a8c3-479e-9fa2-24bf7182c49f")]
	[DescriptionResource("dorbevo.Modelling.Components.InPortShape.Description", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.Components.InPortShape.DisplayName", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	public class InPortShape : ComponentPortShape
	{
		#region Fields
		/// <summary>
		/// These caches are static, so every InPortShape instance shares one style set, one field
		/// list and one decorator list, all built by the first instance that asks.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
		#endregion
		#region Constructor
		/// <summary>
		/// InPortShape Constructor
		/// </summary>
		public InPortShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		
		/// <summary>
		/// InPortShape Constructor
		/// </summary>
		public InPortShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Constants
		/// <summary>
		/// InPort DomainClass Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x820b51a0, 0xa8c3, 0x479e, 0x9f, 0xa2, 0x24, 0xbf, 0x71, 0x82, 0xc4, 0x9f);
		#endregion
		#region StyleSet overrides
		/// <summary>
		/// Gets the class style set.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			// Built once per type, on first access. Later changes to CreateClassStyleSet do not
			// reach a style set that is already cached.
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		
		#endregion // StyleSet overrides
		#region Shape Field Overrides
		/// <summary>
		/// Return the list of ShapeFields for this shape
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			// CreateShapeFields calls InitializeShapeFields below, so the Image field is added
			// once and shared.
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
		#region Decorator Overrides
		/// <summary>
		/// Raised when we create the decorators list, so that we can do additional initialization
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Returns the list of Decorators for this Shape Element
		/// </summary>
		public override IList<Decorator> Decorators
		{
			// DecoratorsInitialized fires only once per process, when the shared list is first
			// built. Handlers subscribed after that point never run.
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
		#endregion // Decorator Overrides
		#region Static helpers
		#region Decorators
		/// <summary>
		/// Finds the shape decorator by name.
		/// </summary>
		/// <param name="decoratorName">Name of the decorator.</param>
		/// <returns>decorator</returns>
		public static Decorator FindInPortShapeDecorator(string decoratorName)
		{
			// Returns null until some shape has read Decorators, so callers must not assume a
			// decorator exists before the first InPortShape is initialized.
			if (decorators == null)
			{
				// The 'Decorators' collection is never called, and as
				// a result nor is the 'DecoratorsIntialized'. Cannot implicity call decorators.
				return null;
			}
			return ShapeElement.FindDecorator(InPortShape.decorators, decoratorName);
		}
		#endregion // Helpers
		#endregion // Static helpers
		#region Public properties
		/// <summary>
		/// Default size
		/// </summary>
		public override SizeD DefaultSize
		{
			// 0.2 by 0.2 diagram units, overriding the 0.125 default of ComponentPortShape.
			get
			{
				return new SizeD(0.2, 0.2);
			}
		}
		/// <summary>
		/// Whether or not this shape has a background gradient
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Ho to gradient the background
		/// </summary>
		public override LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return LinearGradientMode.Horizontal;
			}
		}
		#endregion
		#region ShapeField handling
		/// <summary>
		/// Add additional ShapeField objects for the EditableShapeFields property
		/// </summary>
		/// <param name="shapeFields">List to populate</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// The base fields are added first so the shape keeps them, then the Image field is
			// appended.
			base.InitializeShapeFields(shapeFields);
			// The name "Image" must match the lookup in InitializeDecorators; otherwise the
			// decorator is built on a missing field.
			ImageField imageField = new ImageField("Image");
			// The image is loaded from the domain model's resources under the key
			// InPortShapeImageDefaultImage.
			imageField.DefaultImage = ImageHelper.GetImage(ComponentsDesignerDomainModel.SingletonResourceManager.GetObject("InPortShapeImageDefaultImage"));
			shapeFields.Add(imageField);
		}
		#endregion // ShapeField handling
		#region Initialize/FixUp Support
		/// <summary>
		/// Override OnInitialize. Create decorators for Port.
		/// </summary>
		public override void OnInitialize()
		{
			// Reading Decorators here builds the shared list if it does not exist yet, and so can
			// raise DecoratorsInitialized.
			base.OnInitialize();
			foreach (Decorator decorator in this.Decorators)
			{
				// Only decorators drawn on a separate host shape need that host set up for this
				// instance.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		
		
		#endregion // Initialize/FixUp Support
		#region Decorator handling
		/// <summary>
		/// Create decorators for InPortShape.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// Relies on the "Image" field added in InitializeShapeFields, which runs first when
			// the shared lists are created.
			ShapeField imageShapeField = ShapeElement.FindShapeField(shapeFields, "Image");
			Decorator imageDecorator = new ShapeDecorator(imageShapeField, ShapeDecoratorPosition.Center, PointD.Empty);
			decorators.Add(imageDecorator);
		}
		#endregion
		#region FixUp Support
		/// <summary>
		/// Handles fixup for this shape
		/// </summary>
		/// <param name="fixupState">The fixup state.</param>
		/// <param name="iteration">The fixup iteration.</param>
		/// <param name="createdDuringViewFixup">Whether or not the shape was created during fixup of the view.</param>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			// The base class places the shape first, so the host shapes below are positioned
			// against its final bounds.
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			
			//iterate through all decorators on the first fixup iteration ONLY to set position of decorators requiring hosts
			if (iteration == 0)
			{
				// Repositioning happens only on iteration 0; later fixup passes leave the hosts
				// where that pass put them.
				foreach (Decorator decorator in this.Decorators)
				{
					if (decorator.RequiresHost)
					{
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
			
		}
		#endregion // FixUp Support
	}
}
