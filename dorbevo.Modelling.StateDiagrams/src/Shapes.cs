#pragma warning disable 1591

namespace dorbevo.Modelling.StateDiagrams
{
	#region CommentBoxShape

	/// <summary>
	/// DomainClass CommentBoxShape.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("df2cd3ac-cb20-427b-bc50-44a626e86145")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.CommentBoxShape.Description", typeof(StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.CommentBoxShape.DisplayName", typeof(StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public abstract class CommentBoxShapeBase : AbstractGeometryShape
	{
		/// <summary>
		/// The Guid that identifies the CommentBoxShape domain class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xdf2cd3ac, 0xcb20, 0x427b, 0xbc, 0x50, 0x44, 0xa6, 0x26, 0xe8, 0x61, 0x45);

		#region Constructor, domain properties and relationships

		/// <summary>
		/// CommentBoxShape domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the CommentBoxShape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the class has been instantiated</param>
		protected CommentBoxShapeBase(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion


		#region Handling ShapeGeometry

		/// <summary>
		/// Unique style set shared by all instances of the CommentBoxShape class.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// The ClassStyleSet defines the ShapeGeometry associated to the CommentBoxShape class.
		/// The StyleSet is shared by all CommentBoxShape instances and provides the defaults for
		/// the ShapeGeometry.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The style set is created once and shared by all instances, so
				// InitializeResources runs once per class, not once per shape.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		#endregion

		#region Create ShapeFields

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Usually, the ShapeField collection is shared by all shapes of this type. This
		/// member caches the collection in a static field.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Most shape types will elect to share their ShapeFields collection among all diagram
				// items. This has the performance benefit of avoiding replication, but does mean that
				// they are immutable.
				if (shapeFields == null)
				{
					// The fields are created once and shared by all instances, so they must not be
					// changed for a single shape.
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion

		#region Create Decorators

		/// <summary>
		/// DecoratorsInitialized notification.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Usually, the Decorators collection is shared by all shapes of this type. This
		/// member caches the collection in a static field.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Most shape types will elect to share their Decorators collection among all diagram
				// items. This has the performance benefit of avoiding replication, but does mean that
				// they are immutable.
				if (decorators == null)
				{
					// The list is built on first access and kept in a static field, so every
					// instance of this class shares one list. Changing it for one shape changes it
					// for all.
					decorators = CreateDecorators();
					// Create the callback decorators only once.
					global::System.EventHandler handler = DecoratorsInitialized;
					// The handler is copied into a local first, so a subscriber removed between
					// the null check and the call cannot cause a null invocation. It is raised
					// only on the call that builds the list.
					if (handler != null)
					{
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Searches the Decorators list of CommentBoxShape for a Decorator
		/// that has the specified decoratorName. 
		/// </summary>
		/// <param name="decoratorName">The name of the Decorator to be searched for.</param>
		/// <returns>The Decorator that has the specified name.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindCommentBoxShapeDecorator(string decoratorName)
		{
			// This returns null until some instance has read Decorators, because the list is built
			// lazily. It does not build the list itself.
			if (decorators == null)
			{
				return null;
			}
			else
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			}
		}
		#endregion

		#region States and Decorators

		/// <summary>
		/// ConfigureHostShape of the Decorators associated with the CommentBoxShape.
		/// </summary>
		public override void OnInitialize()
		{
			// Let the base shape do its initialization first.
			base.OnInitialize();

			// Reading Decorators here may build the static list for the first time and raise
			// DecoratorsInitialized before any host shapes are set up.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}

		#endregion

		#region Methods that can be overriden by CommentBoxShape subclass

		/// <summary>
		/// Get the default size of a CommentBoxShape instance.
		/// The size can be changed dynamically by using a SizeInitializeFixupListener attached to this CommentBoxShape.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			// This size is in diagram units (width 1.5, height 0.3) and applies only when a new
			// shape has no explicit size.
			get { return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.5, 0.3); }
		}
		


		// Override the InitializeResources method if your InitializeStyles needs access
		// to resources. Be sure to base the method anyway.
		/// <summary>
		/// Initialize the resources, such as Pens and Brushes, used by this geometry shape instance.
		/// </summary>
		/// <param name="classStyleSet"></param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			// The outline pen and background brush are set on the shared class style set, so these
			// colours apply to every CommentBoxShape unless an instance overrides them.
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings0= new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			penSettings0.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Brown);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ShapeOutline, penSettings0);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSettings0.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Khaki);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings0);
		}

		/// <summary>
		/// Return true if a gradient should be used for the shape's background.
		/// If true is returned, BackgroundGradientMode should also be overridden.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			// When this returns true, BackgroundGradientMode below controls the direction of the
			// gradient.
			get { return true; }
		}

		/// <summary>
		/// Return a LinearGradientMode that specifies the direction of a linear gradient of the fill pattern.
		/// This property is used only if HasBackgroundGradient returns true.
		/// </summary>
		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			// The gradient runs horizontally, from left to right.
			get { return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal; }
		}
		#endregion

		#region InitializeShapeFields and InitializeDecorators

		/// <summary>
		/// Override the InitializeShapeFields method if your CommentBoxShape has a ShapeField.
		/// </summary>
		/// <param name="shapeFields">A list of ShapeFields referenced by the Decorators of this shape.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);

			// The name "Comment" is the key used by both InitializeDecorators overrides to find
			// this field again.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Comment");
			// The default text comes from the resource manager, so it is whatever that resource
			// holds for the current UI culture.
			textField0.DefaultText = StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager.GetString("CommentBoxShapeCommentDefaultText");
			textField0.DefaultFocusable = true;
			textField0.DefaultAutoSize = true;
			// These minimums keep the field at least one line high and one character wide.
			// CommentBoxShape.InitializeDecorators later clears them and anchors the field to the
			// edges instead.
			textField0.AnchoringBehavior.MinimumHeightInLines = 1;
			textField0.AnchoringBehavior.MinimumWidthInCharacters = 1;
			textField0.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(textField0);

		}


		/// <summary>
		/// Override the InitializeDecorators method if your CommentBoxShape has Decorators.
		/// 
		/// Typically, a Decorator is used to display a ShapeField, editing control or image.
		/// 
		/// Decorators can be stateful. Example of stateful decorators would be
		/// <list type="">
		/// <item>
		/// (1) ExpandCollapseDecorator having different images for its Collapsed and Expanded states.
		/// </item>
		/// <item>
		/// (2) ShapeDecorator for a shape field having one of its Editing, Selected, Non-selected, or Non-active states.
		/// </item>
		/// </list>
		/// </summary>
		/// <param name="shapeFields">A list of ShapeFields referenced by the Decorators of this shape.</param>
		/// <param name="decorators">A list of Decorators.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);

			// Create a global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator for the Comment ShapeField, and add it to decorators.
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField pShapeField0 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Comment");
			// The Comment decorator is centred with no offset. CommentBoxShape later replaces this
			// placement with edge anchoring on the same field.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator pDecorator0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(pShapeField0, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(pDecorator0);
		}


		/// <summary>
		/// Repositions the host shapes of the decorators that require one on the first fixup iteration.
		/// </summary>
		/// <param name="fixupState">State of the fixup.</param>
		/// <param name="iteration">The fixup iteration; decorators are repositioned only when it is 0.</param>
		/// <param name="createdDuringViewFixup">True if the shape was created during view fixup.</param>
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);

			// Decorators are repositioned only on iteration 0, so later iterations of the same
			// fixup leave the host shapes where the first pass placed them.
			if (0 == iteration)
			{
				// Reposition the Decorators that require a host shape.
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
				{
					if (decorator.RequiresHost)
					{
						// Only decorators that need a host shape get one; the rest are drawn
						// straight on this shape.
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}

		#endregion

	}

	#endregion

	#region CommentBoxShape
	
	/// <summary>
	/// DomainClass CommentBoxShape.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public class CommentBoxShape : CommentBoxShapeBase
	{
		#region Constructors

		/// <summary>
		/// CommentBoxShape domain class constructor.
		/// </summary>
		/// <param name="store">Store where the CommentBoxShape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the class has been instantiated</param>
		public CommentBoxShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// CommentBoxShape domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the CommentBoxShape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the class has been instantiated</param>
		public CommentBoxShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion


		#region Create Decorators

		/// <summary>
		/// Override the InitializeDecorators method if your CommentBoxShape has Decorators.
		/// 
		/// Typically, a Decorator is used to display a ShapeField, editing control or image.
		/// 
		/// Decorators can be stateful. Example of stateful decorators would be
		/// <list type="">
		/// <item>
		/// (1) ExpandCollapseDecorator having different images for its Collapsed and Expanded states.
		/// </item>
		/// <item>
		/// (2) ShapeDecorator for a shape field having one of its Editing, Selected, Non-selected, or Non-active states.
		/// </item>
		/// </list>
		/// </summary>
		/// <param name="shapeFields">A list of ShapeFields referenced by the Decorators of this shape.</param>
		/// <param name="decorators">A list of Decorators.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			// The base call must come first, because it adds the decorator that wraps the Comment
			// field which is then changed below. Since the field list is shared, these changes
			// apply to every CommentBoxShape.
			base.InitializeDecorators(shapeFields, decorators);

			// The cast requires the Comment field created by
			// CommentBoxShapeBase.InitializeShapeFields to be a TextField. If that field is
			// renamed or removed, FindShapeField finds nothing and the next line fails.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField pShapeField0 = (global::Microsoft.VisualStudio.Modeling.Diagrams.TextField)global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Comment");
			// Auto-size is turned off here, after the base class turned it on, so the text fills
			// the anchored area and wraps instead of resizing the shape to fit one line.
			pShapeField0.DefaultAutoSize = false;
			pShapeField0.DefaultMultipleLine = true;

			pShapeField0.AnchoringBehavior.Clear();
			// Each edge anchor keeps the text 0.01 in from the matching shape edge. With the
			// default 1.5 x 0.3 size that leaves a text area of 1.48 x 0.28.
			pShapeField0.AnchoringBehavior.SetLeftAnchor(global::Microsoft.VisualStudio.Modeling.Diagrams.AnchoringBehavior.Edge.Left, 0.01);
			pShapeField0.AnchoringBehavior.SetRightAnchor(global::Microsoft.VisualStudio.Modeling.Diagrams.AnchoringBehavior.Edge.Right, 0.01);
			pShapeField0.AnchoringBehavior.SetTopAnchor(global::Microsoft.VisualStudio.Modeling.Diagrams.AnchoringBehavior.Edge.Top, 0.01);
			pShapeField0.AnchoringBehavior.SetBottomAnchor(global::Microsoft.VisualStudio.Modeling.Diagrams.AnchoringBehavior.Edge.Bottom, 0.01);
		}

		#endregion

	}

	#endregion

	#region AbstractImageShape

	/// <summary>
	/// DomainClass AbstractImageShape.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("8b5df36b-1ac4-484a-b849-2bc34dd59254")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.AbstractImageShape.Description", typeof(StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.AbstractImageShape.DisplayName", typeof(StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public abstract class AbstractImageShape : global::Microsoft.VisualStudio.Modeling.Diagrams.ImageShape
	{
		#region Constructor, domain properties and relationships

		/// <summary>
		/// The Guid that identifies the AbstractImageShape domain class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x8b5df36b, 0x1ac4, 0x484a, 0xb8, 0x49, 0x2b, 0xc3, 0x4d, 0xd5, 0x92, 0x54);

		/// <summary>
		/// AbstractImageShape domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the AbstractImageShape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the class has been instantiated</param>
		protected AbstractImageShape(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion


		#region Methods that can be overriden by AbstractImageShape subclass

		/// <summary>
		/// Get the image associated with AbstractImageShape instance.
		/// </summary>
		protected override global::System.Drawing.Image Image
		{
			get
			{
				global::System.Resources.ResourceManager resourceManager = StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager;
				// The image is fetched from the resource manager each time this property is read.
				// A subclass that overrides Image replaces this resource lookup.
				return Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("AbstractImageShapeImage"));
			}
		}

		#endregion

	}

	#endregion

	#region EndShape

	/// <summary>
	/// DomainClass EndShape.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("249c54a9-a0a5-4b7a-8b62-f054e4e800d6")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.EndShape.Description", typeof(StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.EndShape.DisplayName", typeof(StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class EndShape : AbstractImageShape
	{
		/// <summary>
		/// The Guid that identifies the EndShape domain class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x249c54a9, 0xa0a5, 0x4b7a, 0x8b, 0x62, 0xf0, 0x54, 0xe4, 0xe8, 0x00, 0xd6);

		#region Constructors

		/// <summary>
		/// EndShape domain class constructor.
		/// </summary>
		/// <param name="store">Store where the EndShape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the class has been instantiated</param>
		public EndShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// EndShape domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the EndShape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the class has been instantiated</param>
		public EndShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion


		#region Handling ShapeGeometry

		/// <summary>
		/// Unique style set shared by all instances of the EndShape class.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// The ClassStyleSet defines the ShapeGeometry associated to the EndShape class.
		/// The StyleSet is shared by all EndShape instances and provides the defaults for
		/// the ShapeGeometry.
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

		#endregion

		#region Create ShapeFields

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Usually, the ShapeField collection is shared by all shapes of this type. This
		/// member caches the collection in a static field.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Most shape types will elect to share their ShapeFields collection among all diagram
				// items. This has the performance benefit of avoiding replication, but does mean that
				// they are immutable.
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion

		#region Create Decorators

		/// <summary>
		/// DecoratorsInitialized notification.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Usually, the Decorators collection is shared by all shapes of this type. This
		/// member caches the collection in a static field.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Most shape types will elect to share their Decorators collection among all diagram
				// items. This has the performance benefit of avoiding replication, but does mean that
				// they are immutable.
				if (decorators == null)
				{
					// The list is shared per class in a static field, separate from the ones kept
					// by the other shape classes.
					decorators = CreateDecorators();
					// Create the callback decorators only once.
					global::System.EventHandler handler = DecoratorsInitialized;
					if (handler != null)
					{
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Searches the Decorators list of EndShape for a Decorator
		/// that has the specified decoratorName. 
		/// </summary>
		/// <param name="decoratorName">The name of the Decorator to be searched for.</param>
		/// <returns>The Decorator that has the specified name.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindEndShapeDecorator(string decoratorName)
		{
			// This returns null until Decorators has been read at least once.
			if (decorators == null)
			{
				return null;
			}
			else
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			}
		}
		#endregion

		#region Methods that can be overriden by EndShape subclass
		/// <summary>
		/// Get the default size of a EndShape instance.
		/// The size can be changed dynamically by using a SizeInitializeFixupListener attached to this EndShape.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			// A 0.25 x 0.25 square. StartShape and ConditionStateShape use the same default size.
			get { return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.25, 0.25); }
		}

		/// <summary>
		/// Get the image associated with EndShape instance.
		/// </summary>
		protected override global::System.Drawing.Image Image
		{
			get
			{
				global::System.Resources.ResourceManager resourceManager = StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager;
				// This uses the EndShape's own image resource instead of the one in
				// AbstractImageShape.
				return Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("EndShapeImage"));
			}
		}

		#endregion

	}

	#endregion

	#region StartShape

	/// <summary>
	/// DomainClass StartShape.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("0beeb50b-5dc3-4024-9b16-aed5820e0791")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.StartShape.Description", typeof(StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.StartShape.DisplayName", typeof(StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class StartShape : AbstractImageShape
	{
		/// <summary>
		/// The Guid that identifies the StartShape domain class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x0beeb50b, 0x5dc3, 0x4024, 0x9b, 0x16, 0xae, 0xd5, 0x82, 0x0e, 0x07, 0x91);

		#region Constructors

		/// <summary>
		/// StartShape domain class constructor.
		/// </summary>
		/// <param name="store">Store where the StartShape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the class has been instantiated</param>
		public StartShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// StartShape domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the StartShape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the class has been instantiated</param>
		public StartShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion


		#region Handling ShapeGeometry

		/// <summary>
		/// Unique style set shared by all instances of the StartShape class.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// The ClassStyleSet defines the ShapeGeometry associated to the StartShape class.
		/// The StyleSet is shared by all StartShape instances and provides the defaults for
		/// the ShapeGeometry.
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

		#endregion

		#region Create ShapeFields

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Usually, the ShapeField collection is shared by all shapes of this type. This
		/// member caches the collection in a static field.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Most shape types will elect to share their ShapeFields collection among all diagram
				// items. This has the performance benefit of avoiding replication, but does mean that
				// they are immutable.
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion

		#region Create Decorators

		/// <summary>
		/// DecoratorsInitialized notification.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Usually, the Decorators collection is shared by all shapes of this type. This
		/// member caches the collection in a static field.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Most shape types will elect to share their Decorators collection among all diagram
				// items. This has the performance benefit of avoiding replication, but does mean that
				// they are immutable.
				if (decorators == null)
				{
					// The list is built once on first access and shared by all StartShape
					// instances.
					decorators = CreateDecorators();
					// Create the callback decorators only once.
					global::System.EventHandler handler = DecoratorsInitialized;
					if (handler != null)
					{
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Searches the Decorators list of StartShape for a Decorator
		/// that has the specified decoratorName. 
		/// </summary>
		/// <param name="decoratorName">The name of the Decorator to be searched for.</param>
		/// <returns>The Decorator that has the specified name.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindStartShapeDecorator(string decoratorName)
		{
			// This returns null until Decorators has been read at least once.
			if (decorators == null)
			{
				return null;
			}
			else
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			}
		}
		#endregion

		#region Methods that can be overriden by StartShape subclass
		/// <summary>
		/// Get the default size of a StartShape instance.
		/// The size can be changed dynamically by using a SizeInitializeFixupListener attached to this StartShape.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get { return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.25, 0.25); }
		}

		/// <summary>
		/// Get the image associated with StartShape instance.
		/// </summary>
		protected override global::System.Drawing.Image Image
		{
			get
			{
				global::System.Resources.ResourceManager resourceManager = StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager;
				// This uses the StartShape's own image resource instead of the one in
				// AbstractImageShape.
				return Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("StartShapeImage"));
			}
		}

		#endregion

	}

	#endregion

	#region SyncBarShape

	/// <summary>
	/// DomainClass SyncBarShape.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("96506321-e916-440c-865a-7b27daad4415")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.SyncBarShape.Description", typeof(StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.SyncBarShape.DisplayName", typeof(StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class SyncBarShape : AbstractGeometryShape
	{
		/// <summary>
		/// The Guid that identifies the SyncBarShape domain class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x96506321, 0xe916, 0x440c, 0x86, 0x5a, 0x7b, 0x27, 0xda, 0xad, 0x44, 0x15);

		#region Constructors

		/// <summary>
		/// SyncBarShape domain class constructor.
		/// </summary>
		/// <param name="store">Store where the SyncBarShape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the class has been instantiated</param>
		public SyncBarShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// SyncBarShape domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the SyncBarShape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the class has been instantiated</param>
		public SyncBarShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion


		#region Handling ShapeGeometry

		/// <summary>
		/// Unique style set shared by all instances of the SyncBarShape class.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// The ClassStyleSet defines the ShapeGeometry associated to the SyncBarShape class.
		/// The StyleSet is shared by all SyncBarShape instances and provides the defaults for
		/// the ShapeGeometry.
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

		#endregion

		#region Create ShapeFields

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Usually, the ShapeField collection is shared by all shapes of this type. This
		/// member caches the collection in a static field.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Most shape types will elect to share their ShapeFields collection among all diagram
				// items. This has the performance benefit of avoiding replication, but does mean that
				// they are immutable.
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion

		#region Create Decorators

		/// <summary>
		/// DecoratorsInitialized notification.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Usually, the Decorators collection is shared by all shapes of this type. This
		/// member caches the collection in a static field.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Most shape types will elect to share their Decorators collection among all diagram
				// items. This has the performance benefit of avoiding replication, but does mean that
				// they are immutable.
				if (decorators == null)
				{
					// The list is built once on first access and shared by all SyncBarShape
					// instances.
					decorators = CreateDecorators();
					// Create the callback decorators only once.
					global::System.EventHandler handler = DecoratorsInitialized;
					if (handler != null)
					{
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Searches the Decorators list of SyncBarShape for a Decorator
		/// that has the specified decoratorName. 
		/// </summary>
		/// <param name="decoratorName">The name of the Decorator to be searched for.</param>
		/// <returns>The Decorator that has the specified name.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindSyncBarShapeDecorator(string decoratorName)
		{
			// This returns null until Decorators has been read at least once.
			if (decorators == null)
			{
				return null;
			}
			else
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			}
		}
		#endregion

		#region Methods that can be overriden by SyncBarShape subclass
		/// <summary>
		/// Get the default size of a SyncBarShape instance.
		/// The size can be changed dynamically by using a SizeInitializeFixupListener attached to this SyncBarShape.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			// A thin bar, 1.0 wide and 0.1 high, ten times wider than it is tall.
			get { return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.0, 0.1); }
		}
		


		// Override the InitializeResources method if your InitializeStyles needs access
		// to resources. Be sure to base the method anyway.
		/// <summary>
		/// Initialize the resources, such as Pens and Brushes, used by this geometry shape instance.
		/// </summary>
		/// <param name="classStyleSet"></param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			// Only the background brush is changed, so the outline keeps the pen inherited from
			// the base style.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSettings0.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Black);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings0);
		}

		/// <summary>
		/// Return true if a gradient should be used for the shape's background.
		/// If true is returned, BackgroundGradientMode should also be overridden.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			// With no gradient the bar is filled with a single solid colour, black, from the brush
			// set above.
			get { return false; }
		}

		#endregion

	}

	#endregion

	#region ConditionStateShape

	/// <summary>
	/// DomainClass ConditionStateShape.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("410a9f09-223b-4c45-8963-0363a353bdb8")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.ConditionStateShape.Description", typeof(StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.ConditionStateShape.DisplayName", typeof(StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class ConditionStateShape : AbstractImageShape
	{
		/// <summary>
		/// The Guid that identifies the ConditionStateShape domain class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x410a9f09, 0x223b, 0x4c45, 0x89, 0x63, 0x03, 0x63, 0xa3, 0x53, 0xbd, 0xb8);

		#region Constructors

		/// <summary>
		/// ConditionStateShape domain class constructor.
		/// </summary>
		/// <param name="store">Store where the ConditionStateShape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the class has been instantiated</param>
		public ConditionStateShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// ConditionStateShape domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the ConditionStateShape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the class has been instantiated</param>
		public ConditionStateShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion


		#region Handling ShapeGeometry

		/// <summary>
		/// Unique style set shared by all instances of the ConditionStateShape class.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// The ClassStyleSet defines the ShapeGeometry associated to the ConditionStateShape class.
		/// The StyleSet is shared by all ConditionStateShape instances and provides the defaults for
		/// the ShapeGeometry.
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

		#endregion

		#region Create ShapeFields

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Usually, the ShapeField collection is shared by all shapes of this type. This
		/// member caches the collection in a static field.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Most shape types will elect to share their ShapeFields collection among all diagram
				// items. This has the performance benefit of avoiding replication, but does mean that
				// they are immutable.
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion

		#region Create Decorators

		/// <summary>
		/// DecoratorsInitialized notification.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Usually, the Decorators collection is shared by all shapes of this type. This
		/// member caches the collection in a static field.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Most shape types will elect to share their Decorators collection among all diagram
				// items. This has the performance benefit of avoiding replication, but does mean that
				// they are immutable.
				if (decorators == null)
				{
					// The list is built once on first access and shared by all ConditionStateShape
					// instances.
					decorators = CreateDecorators();
					// Create the callback decorators only once.
					global::System.EventHandler handler = DecoratorsInitialized;
					if (handler != null)
					{
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Searches the Decorators list of ConditionStateShape for a Decorator
		/// that has the specified decoratorName. 
		/// </summary>
		/// <param name="decoratorName">The name of the Decorator to be searched for.</param>
		/// <returns>The Decorator that has the specified name.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindConditionStateShapeDecorator(string decoratorName)
		{
			// This returns null until Decorators has been read at least once.
			if (decorators == null)
			{
				return null;
			}
			else
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			}
		}
		#endregion

		#region Methods that can be overriden by ConditionStateShape subclass
		/// <summary>
		/// Get the default size of a ConditionStateShape instance.
		/// The size can be changed dynamically by using a SizeInitializeFixupListener attached to this ConditionStateShape.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get { return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.25, 0.25); }
		}

		/// <summary>
		/// Get the image associated with ConditionStateShape instance.
		/// </summary>
		protected override global::System.Drawing.Image Image
		{
			get
			{
				global::System.Resources.ResourceManager resourceManager = StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager;
				// This uses the ConditionStateShape's own image resource instead of the one in
				// AbstractImageShape.
				return Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("ConditionStateShapeImage"));
			}
		}

		#endregion

	}

	#endregion
}
#pragma warning restore 1591
