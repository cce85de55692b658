/*
 * Defines three diagram shapes, an image-only port shape, a component box with a name, and a
 * comment box, each of which keeps its style set, shape field list and decorator list in static
 * fields built lazily on first read and then shared by every instance of that class. Reading
 * ShapeFields or Decorators calls the framework's create methods, which fill the lists through the
 * InitializeShapeFields and InitializeDecorators overrides, so each decorator finds a field by the
 * name its class gave it. OnInitialize and OnBoundsFixup then walk the decorators to configure and
 * reposition any that need a host shape. Missing-documentation warnings stay off until the end.
 */
#pragma warning disable 1591
namespace dorbevo.Modelling.Components
{
	
	/// <summary>
	/// There are no comments for OutPortShape in the schema.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.Components.OutPortShape.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.Components.OutPortShape.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("10d76599-2413-4b2b-8de2-66d55c14164b")]
	public class OutPortShape : global::dorbevo.Modelling.Components.ComponentPortShape
	{
		#region Static fields
		/// <summary>
		/// Static, so the first read of ClassStyleSet builds this once and every OutPortShape then
		/// shares the same StyleSet object.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Shared field list for all OutPortShape instances; it stays null until ShapeFields is
		/// first read and is then never rebuilt.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Shared decorator list; it stays null until Decorators is first read, and
		/// FindOutPortShapeDecorator relies on that null to report that nothing is built yet.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		#endregion
		
		#region Type-specific
		/// <summary>
		/// The new modifier hides the base class's DomainClassId, so code that names
		/// OutPortShape.DomainClassId gets this class's own identifier, not the base one.
		/// </summary>
		public new static readonly global::System.Guid DomainClassId = new global::System.Guid(0x10d76599, 0x2413, 0x4b2b, 0x8d, 0xe2, 0x66, 0xd5, 0x5c, 0x14, 0x16, 0x4b);
		/// <summary>
		/// The first read builds the style set through CreateClassStyleSet and caches it in the
		/// static field; later reads, from any instance, return that same object.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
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
		/// The first read calls CreateShapeFields, which fills the list through the
		/// InitializeShapeFields override below, so the Image field exists before any decorator
		/// looks it up.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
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
		/// Event raised when a decorator is initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;
		
		/// <summary>
		/// The first read creates the shared list through CreateDecorators, which runs
		/// InitializeDecorators; every later read from any instance returns the cached list.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					// Raised only on the read that creates the list, so subscribers hear about it
					// once for the class, not once per shape, and only if they subscribed before
					// that first read.
					if (DecoratorsInitialized != null) DecoratorsInitialized(this, global::System.EventArgs.Empty);
				}
				return decorators;
			}
		}

		/// <summary>
		/// Static lookup by decorator name over the list shared by all OutPortShape instances.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindOutPortShapeDecorator(string decoratorName)
		{
			// Returns null until some OutPortShape has read Decorators, for example during
			// OnInitialize, because until then no list exists to search.
			if (decorators == null) return null;
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion
		#region Constructors and domain class-specific event hookup


		/// <summary>
		/// Base initialization runs first; reading Decorators afterwards forces the shared list
		/// into existence when the first port shape is set up.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
			{
				// Only decorators that require a host shape are configured against this shape; the
				// rest need no extra setup here.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		
		/// <summary>
		/// Per instance constructor. Do not call this directly unless you know what you're doing.
		/// Instead, call <see cref="global::System.Type.GetConstructor(global::System.Type[])"/> passing in
		/// a <see cref="global::Microsoft.VisualStudio.Modeling.Store"/>
		/// </summary>
		public OutPortShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store == null ? null : store.DefaultPartition, propertyAssignments)
		{
		}
		/// <summary>
		/// Per instance constructor. Do not call this directly unless you know what you're doing.
		/// Instead, call <see cref="global::System.Type.GetConstructor(global::System.Type[])"/> passing in
		/// a <see cref="global::Microsoft.VisualStudio.Modeling.Partition"/>
		/// </summary>
		public OutPortShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : base(partition,  propertyAssignments)
		{
		}
		#endregion
		#region Simple size/bounds accessors and overrides

		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// A new output port starts as a square 0.2 units on each side, so it sits small
				// beside a component.
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.2, 0.2);
			}
		}
		#endregion

			#region Shape Margin checking

		#endregion
			#region ShapeTemplate implementation

		#region Gradient implementation


		public override bool HasBackgroundGradient
		{
			get
			{
				// Together with BackgroundGradientMode below, makes the background fill a gradient
				// instead of one flat color.
				return true;
			}
		}

		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				// Horizontal mode runs the gradient from left to right across the shape.
				return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		
		}

		#endregion

		#region Image implementation

		#endregion

		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// Base fields are added first, so the Image field is appended after whatever the base
			// class supplies.
			base.InitializeShapeFields(shapeFields);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField imageField = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("Image");
			{
			// The image is loaded from the domain model's resources under
			// OutPortShapeImageDefaultImage and passed through ImageHelper.GetImage before
			// becoming the field's default picture.
			imageField.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel.SingletonResourceManager.GetObject("OutPortShapeImageDefaultImage"));
			}
			// Adding to the list passed in places the field in the shared static list, so this
			// runs once for the class, not once per shape.
			shapeFields.Add(imageField);
		}
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// The name "Image" must match the one used in InitializeShapeFields, or this lookup
			// will not find the field the decorator draws.
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField imageField = FindShapeField(shapeFields, "Image");
			// Places the image at the centre of the port shape with no offset from that position.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(imageField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator0);
		}
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Hosted decorators are repositioned only on iteration 0, so each bounds fixup moves
			// them once and later iterations leave them where they are.
			if (iteration == 0)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
				{
					if (decorator.RequiresHost)
					{
						// Asks each decorator for its host shape relative to this shape and moves
						// that host to follow the current bounds.
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// There are no comments for ComponentShape in the schema.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.Components.ComponentShape.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.Components.ComponentShape.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("057e898d-a711-4dbb-99b3-1133d1ec4bd2")]
	public class ComponentShape : global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape
	{
		#region Static fields
		/// <summary>
		/// These static fields belong to ComponentShape alone, so its styles, fields and decorators
		/// are kept apart from the port shape's.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		#endregion
		
		#region Type-specific
		/// <summary>
		/// Identifier for this shape class, read through the class rather than any instance.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x057e898d, 0xa711, 0x4dbb, 0x99, 0xb3, 0x11, 0x33, 0xd1, 0xec, 0x4b, 0xd2);
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					// Built on first read, then shared, so the background override in
					// InitializeResources takes effect once for every ComponentShape.
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					// Creation runs InitializeShapeFields below, which adds the Name text field to
					// this shared list.
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		/// <summary>
		/// Event raised when a decorator is initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;
		
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					// Fires once, on the read that first builds the component decorator list.
					if (DecoratorsInitialized != null) DecoratorsInitialized(this, global::System.EventArgs.Empty);
				}
				return decorators;
			}
		}

		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindComponentShapeDecorator(string decoratorName)
		{
			// Null means no ComponentShape has read Decorators yet, not that the name is unknown.
			if (decorators == null) return null;
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion
		#region Constructors and domain class-specific event hookup


		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here builds the shared list at the latest when the first
			// component shape is initialized.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
			{
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		
		/// <summary>
		/// Per instance constructor. Do not call this directly unless you know what you're doing.
		/// Instead, call <see cref="global::System.Type.GetConstructor(global::System.Type[])"/> passing in
		/// a <see cref="global::Microsoft.VisualStudio.Modeling.Store"/>
		/// </summary>
		public ComponentShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store == null ? null : store.DefaultPartition, propertyAssignments)
		{
		}
		/// <summary>
		/// Per instance constructor. Do not call this directly unless you know what you're doing.
		/// Instead, call <see cref="global::System.Type.GetConstructor(global::System.Type[])"/> passing in
		/// a <see cref="global::Microsoft.VisualStudio.Modeling.Partition"/>
		/// </summary>
		public ComponentShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : base(partition,  propertyAssignments)
		{
		}
		#endregion
		#region Simple size/bounds accessors and overrides

		public override global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsRules BoundsRules
		{
			get
			{
				// Each read constructs a new ComponentShapeBoundsRule, so no rule instance is kept
				// on the shape between reads.
				return new global::dorbevo.Modelling.Components.ComponentShapeBoundsRule();
			}
		}

		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// A new component starts 1.5 units wide and 0.5 high, three times wider than tall,
				// leaving room for the name along its top.
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.5, 0.5);
			}
		}
		#endregion

			#region Shape Margin checking

		#endregion
			#region Styles and Resources

		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// The base resources are set up first, then only the background brush is replaced.
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.LightSteelBlue);
			// Overrides the background brush in the class-wide style set, so every ComponentShape
			// gets the LightSteelBlue fill, not just one shape.
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);
		}

		#endregion
			#region ShapeTemplate implementation

		#region Gradient implementation


		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}

		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		
		}

		#endregion

		#region Image implementation

		#endregion

		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// The field is named Name; InitializeDecorators looks it up by this exact string.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField nameField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Name");
			{
			// The default text is read from the domain model's resources under
			// ComponentShapeNameDefaultText.
			nameField.DefaultText = global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ComponentShapeNameDefaultText");
			// A focusable field can be selected on its own inside the shape.
			nameField.DefaultFocusable = true;
			// Auto-size lets the field follow its text; the minimums below keep it at least one
			// line high and one character wide even when the text is empty.
			nameField.DefaultAutoSize = true;
			nameField.AnchoringBehavior.MinimumHeightInLines = 1;
			nameField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// Marks the field as invisible to accessibility clients.
			nameField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			}
			shapeFields.Add(nameField);
		}
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// Must use the same "Name" string given to the TextField in InitializeShapeFields, or
			// no field is found for the decorator.
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField nameField = FindShapeField(shapeFields, "Name");
			// InnerTopCenter keeps the name inside the box, centred along its top edge.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(nameField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopCenter, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator0);
		}
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// As in the port shape, hosted decorators move only on the first fixup iteration.
			if (iteration == 0)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
				{
					if (decorator.RequiresHost)
					{
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// There are no comments for CommentBox in the schema.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.Components.CommentBoxShape.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.Components.CommentBoxShape.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("1863ed19-de9f-49b4-840e-a7d8483ebbe0")]
	public abstract class CommentBoxShapeBase : global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape
	{
		#region Static fields
		/// <summary>
		/// Private static fields of the abstract base; CommentBoxShape uses the inherited getters,
		/// so every comment box shares these objects.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		#endregion
		
		#region Type-specific
		/// <summary>
		/// Identifier for this shape class, read through the class rather than an instance.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x1863ed19, 0xde9f, 0x49b4, 0x84, 0x0e, 0xa7, 0xd8, 0x48, 0x3e, 0xbb, 0xe0);
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					// The class style set is created on first read, which is when
					// InitializeResources applies the brown outline and khaki fill.
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					// Creating the list runs InitializeShapeFields, which adds the Comment field
					// that both this class and CommentBoxShape later look up.
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		/// <summary>
		/// Event raised when a decorator is initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;
		
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// Creation runs InitializeDecorators on the concrete type, so for a
					// CommentBoxShape the derived override also adjusts the Comment field before
					// the event fires.
					decorators = this.CreateDecorators();
					if (DecoratorsInitialized != null) DecoratorsInitialized(this, global::System.EventArgs.Empty);
				}
				return decorators;
			}
		}

		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindCommentBoxShapeDecorator(string decoratorName)
		{
			// Returns null until the first comment box has read Decorators.
			if (decorators == null) return null;
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion
		#region Constructors and domain class-specific event hookup


		public override void OnInitialize()
		{
			base.OnInitialize();
			// Forces the shared decorator list into existence when the first comment box is
			// initialized, then configures any hosted decorators.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
			{
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		
		#endregion
		#region Simple size/bounds accessors and overrides

		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// A new comment box starts 1.5 units wide and 0.3 high, a low strip that holds one
				// line of text.
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.5, 0.3);
			}
		}
		#endregion

			#region Shape Margin checking

		#endregion
			#region Styles and Resources

		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// Base resources first, then the outline pen and the background brush are both
			// overridden for the whole class.
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Brown);
			// Brown outline for every comment box, since the style set is shared.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ShapeOutline, penSettings);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Khaki);
			// Khaki background, shared by all comment boxes in the same way.
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);
		}

		#endregion
			#region ShapeTemplate implementation

		#region Gradient implementation


		public override bool HasBackgroundGradient
		{
			get
			{
				// Enables the gradient background, as on the other shapes.
				return true;
			}
		}

		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				// Horizontal gradient, left to right.
				return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		
		}

		#endregion

		#region Image implementation

		#endregion

		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// Named Comment; both InitializeDecorators overrides look it up by this string.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField commentField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Comment");
			{
			// Starts with empty text, so a new comment box shows no words until the user types
			// some.
			commentField.DefaultText = global::System.String.Empty;
			// Focusable and auto-sized at first; CommentBoxShape then turns auto-size off once the
			// decorators are built.
			commentField.DefaultFocusable = true;
			commentField.DefaultAutoSize = true;
			commentField.AnchoringBehavior.MinimumHeightInLines = 1;
			commentField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// Marks the comment text as invisible to accessibility clients.
			commentField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			}
			// Added to the shared list, so the field exists once for all comment boxes.
			shapeFields.Add(commentField);
		}
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// Looks up the field added above by its exact name, Comment.
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField commentField = FindShapeField(shapeFields, "Comment");
			// The comment text is centred in the box with no offset.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(commentField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator0);
		}
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Hosted decorators move only on the first fixup iteration.
			if (iteration == 0)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
				{
					if (decorator.RequiresHost)
					{
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion
		#region Constructors and domain class-specific event hookup
		
		/// <summary>
		/// Constructor which is too generic to be useful, but required by the <see cref="global::Microsoft.VisualStudio.Modeling.ElementFactory"/>
		/// </summary>
		protected CommentBoxShapeBase(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : base(partition,  propertyAssignments)
		{
		}
		#endregion
	}

	/// <summary>
	/// There are no comments for CommentBox in the schema.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public class CommentBoxShape : global::dorbevo.Modelling.Components.CommentBoxShapeBase
	{
		#region Constructors and domain class-specific event hookup
		/// <summary>
		/// Per instance constructor. Do not call this directly unless you know what you're doing.
		/// Instead, call <see cref="global::System.Type.GetConstructor(global::System.Type[])"/> passing in
		/// a <see cref="global::Microsoft.VisualStudio.Modeling.Store"/>
		/// </summary>
		public CommentBoxShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store == null ? null : store.DefaultPartition, propertyAssignments)
		{
		}
		/// <summary>
		/// Per instance constructor. Do not call this directly unless you know what you're doing.
		/// Instead, call <see cref="global::System.Type.GetConstructor(global::System.Type[])"/> passing in
		/// a <see cref="global::Microsoft.VisualStudio.Modeling.Partition"/>
		/// </summary>
		public CommentBoxShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : base(partition,  propertyAssignments)
		{
		}
		#endregion
		#region ShapeTemplate implementation

		/// <summary>
		/// The base override runs first so the centred Comment decorator exists before the field is
		/// changed; by this point InitializeShapeFields has already added the field.
		/// </summary>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// The cast holds because CommentBoxShapeBase creates Comment as a TextField; if that
			// field ever becomes another type, this cast throws.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField commentTextField = (global::Microsoft.VisualStudio.Modeling.Diagrams.TextField)FindShapeField(shapeFields, "Comment");
			// Turning auto-size off and multi-line on makes the text wrap inside the box, and the
			// field no longer resizes itself to fit its text.
			commentTextField.DefaultAutoSize = false;
			commentTextField.DefaultMultipleLine = true;
			// Clear drops the anchoring the field had before, so only the four edge anchors set
			// below apply.
			commentTextField.AnchoringBehavior.Clear();
			// Each edge is anchored 0.01 inside the matching edge of the shape; for a default 1.5
			// by 0.3 box the text area is 1.48 wide and 0.28 high, and it stretches whenever the
			// box is resized.
			commentTextField.AnchoringBehavior.SetLeftAnchor(global::Microsoft.VisualStudio.Modeling.Diagrams.AnchoringBehavior.Edge.Left, 0.01);
			commentTextField.AnchoringBehavior.SetRightAnchor(global::Microsoft.VisualStudio.Modeling.Diagrams.AnchoringBehavior.Edge.Right, 0.01);
			commentTextField.AnchoringBehavior.SetTopAnchor(global::Microsoft.VisualStudio.Modeling.Diagrams.AnchoringBehavior.Edge.Top, 0.01);
			// The bottom anchor completes the set, so the field follows the box in both width and
			// height.
			commentTextField.AnchoringBehavior.SetBottomAnchor(global::Microsoft.VisualStudio.Modeling.Diagrams.AnchoringBehavior.Edge.Bottom, 0.01);
		}
		#endregion
	}
}
#pragma warning restore 1591
