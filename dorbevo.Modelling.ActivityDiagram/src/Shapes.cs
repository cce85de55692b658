#pragma warning disable 1591

namespace dorbevo.Modelling.ActivityDiagram
{
	// Shapes
	#region ObjectShape

	/// <summary>
	/// ObjectShape is a generated shape, implementing all properties and methods
	/// implemented by <see cref="global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape"/>
	/// and does not implement any interfaces.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.ObjectShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ObjectShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("5db408e1-052a-42c2-a1ec-ecdc8596e843")]
	#if !DSLTOOLS_DISABLE_CLS_COMPLIANCE
	[global::System.CLSCompliant(true)]
	#endif
	public class ObjectShape : global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape
	{
		#region Constructor, domain class Id
		/// <summary>
		/// ObjectShape domain class Id.
		/// </summary>
#pragma warning disable 1591
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x5db408e1, 0x052a, 0x42c2, 0xa1, 0xec, 0xec, 0xdc, 0x85, 0x96, 0xe8, 0x43);
#pragma warning restore 1591

		/// <summary>
		/// Initializes a new instance of <see cref="ObjectShape"/> for a Partition.
		/// </summary>
		/// <param name="partition">Partition where new instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		public ObjectShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="ObjectShape"/> for a Store in its default partition.
		/// </summary>
		/// <param name="store">Store where new instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		public ObjectShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		#endregion

		#region StyleSet

		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// GenericShape StyleSet
		/// </summary>
		/// <value>StyleSet for this shape class instance.</value>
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

		#endregion // StyleSet

		#region ShapeFields

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Gets list of <see cref="Microsoft.VisualStudio.Modeling.Diagrams.ShapeField"/> objects representing the shape
		/// fields of the <see cref="ObjectShape"/>.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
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

		#endregion		    //region ShapeFields

		#region Decorators

        /// <summary>
        /// Event raised immediately after Decorators are initialized
        /// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

        private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

        /// <summary>
        /// Gets list of <see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator"/> objects representing decorators
        /// of the <see cref="ObjectShape"/>.
        /// </summary>
        public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
        {
            get
            {
                if (decorators == null)
                {
                    decorators = base.CreateDecorators();
    				global::System.EventHandler decoratorsInitialized = DecoratorsInitialized;
					if (decoratorsInitialized != null)
					{
						decoratorsInitialized(this, global::System.EventArgs.Empty);
					}
                }
                return decorators;
            }
        }

        /// <summary>
        /// Finds Decorators in the static Decorators list by decorator name.
        /// </summary>
        /// <param name="decoratorName">Decorator name</param>
        /// <returns>Requested Decorator or null if no Decorator with corresponding name found.</returns>
        public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindObjectShapeDecorator(string decoratorName)
        {
            // this allows us to write
            // Decorator d = ClassName.FindObjectShapeDecorator("decoratorName");
            if (decorators == null)
            {
                return null;
            }
            return FindDecorator(decorators, decoratorName);
        }
		#endregion		//region Decorators

		#region Initialization

		/// <summary>
		/// OnInitialize override to set <see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator"/> HostShape.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
            foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
            {
                if (decorator.RequiresHost)
                {
                    decorator.ConfigureHostShape(this);
                }
            }
		}
		#endregion

		#region DefaultSize

		/// <summary>
		/// Default Size
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get { return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.2, 0.4); }
		}

		#endregion // DefaultSize

		#region InitializeResources

		/// <summary>
		/// ObjectShape InitializeResources override.
		/// </summary>
		/// <param name="classStyleSet">Class StyleSet.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			
			// Override the BrushSettings that are
			// specified in the base class here.
			
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkBlue);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);
			
			global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSettings;
			// Add or override the FontSettings that are
			// specified in the base class here.
			fontSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSettings.Style = global::System.Drawing.FontStyle.Italic;
			fontSettings.Size =  0.111111111111111f;
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "ShapeTextItalic8"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSettings);
		}
		#endregion		//InitializeResources

		#region LinearGradient
		/// <summary>
		/// HasBackgroundGradient
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get { return true; }
		}

		/// <summary>
		/// BackgroundGradientMode
		/// </summary>
		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get { return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal; }
		}
		#endregion // LinearGradient

		#region ShapeFields initialization

		/// <summary>
		/// ObjectShape InitializeShapeFields method override.
		/// </summary>
		/// <param name="shapeFields">Properties shapeFields IList to add to.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// Add TextFields for displayed properties
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField Name = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Name");
			Name.DefaultText = global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("ObjectShapeNameDefaultText");
			Name.DefaultFocusable = true;
			Name.DefaultAutoSize = true;
			Name.AnchoringBehavior.MinimumHeightInLines = 1;
			Name.AnchoringBehavior.MinimumWidthInCharacters = 1;
			Name.DefaultAccessibleState =  global::System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(Name);

			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField State = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("State");
			State.DefaultText = global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("ObjectShapeStateDefaultText");
			State.DefaultFocusable = true;
			State.DefaultAutoSize = true;
			State.AnchoringBehavior.MinimumHeightInLines = 1;
			State.AnchoringBehavior.MinimumWidthInCharacters = 1;
			State.DefaultAccessibleState =  global::System.Windows.Forms.AccessibleStates.Invisible;
			State.DefaultFontId =  new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "ShapeTextItalic8");
			shapeFields.Add(State);
		}
		#endregion //ShapeFields initialization

		#region Decorators initialization

		/// <summary>
		/// ObjectShape InitializeDecorators method override.
		/// </summary>
		/// <param name="shapeFields">Availiable <see cref="Microsoft.VisualStudio.Modeling.Diagrams.ShapeField"/> objects collection.</param>
		/// <param name="decorators"><see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator"/>s collection to add decorators to.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);

			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField Name = FindShapeField(shapeFields, "Name");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator ptcDecorator1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(Name, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(ptcDecorator1);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField State = FindShapeField(shapeFields, "State");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator ptcDecorator2 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(State, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerBottomLeft, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(ptcDecorator2);
		}
		#endregion //Decorators initialization

        #region Resize logic override

        /// <summary>
        /// OnBoundsFixup override to reposition HostShapes
        /// </summary>
        /// <param name="fixupState"><see cref="Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState"/> in which Fixup is performed.</param>
        /// <param name="iteration">Fixup process iteration number.</param>
        /// <param name="createdDuringViewFixup">Is true if the <see cref="ObjectShape"/> was created during a view fixup.</param>
        public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
        {
            base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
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
        #endregion //Resize logic override
    }
	#endregion	//ObjectShape

	#region ActorSwimLane

	/// <summary>
	/// ActorSwimLane is a generated shape, implementing all properties and methods
	/// implemented by <see cref="global::Microsoft.VisualStudio.Modeling.Diagrams.SwimlaneShape"/>
	/// and does not implement any interfaces.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.ActorSwimLane.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ActorSwimLane.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("e377ae4d-a277-41f3-9884-db6c0a2b8f3d")]
	#if !DSLTOOLS_DISABLE_CLS_COMPLIANCE
	[global::System.CLSCompliant(true)]
	#endif
	public class ActorSwimLane : global::Microsoft.VisualStudio.Modeling.Diagrams.SwimlaneShape
	{
		#region Constructor, domain class Id
		/// <summary>
		/// ActorSwimLane domain class Id.
		/// </summary>
#pragma warning disable 1591
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xe377ae4d, 0xa277, 0x41f3, 0x98, 0x84, 0xdb, 0x6c, 0x0a, 0x2b, 0x8f, 0x3d);
#pragma warning restore 1591

		/// <summary>
		/// Initializes a new instance of <see cref="ActorSwimLane"/> for a Partition.
		/// </summary>
		/// <param name="partition">Partition where new instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		public ActorSwimLane(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="ActorSwimLane"/> for a Store in its default partition.
		/// </summary>
		/// <param name="store">Store where new instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		public ActorSwimLane(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		#endregion

		#region StyleSet

		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// GenericShape StyleSet
		/// </summary>
		/// <value>StyleSet for this shape class instance.</value>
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

		#endregion // StyleSet

		#region ShapeFields

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Gets list of <see cref="Microsoft.VisualStudio.Modeling.Diagrams.ShapeField"/> objects representing the shape
		/// fields of the <see cref="ActorSwimLane"/>.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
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

		#endregion		    //region ShapeFields

		#region Decorators

        /// <summary>
        /// Event raised immediately after Decorators are initialized
        /// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

        private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

        /// <summary>
        /// Gets list of <see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator"/> objects representing decorators
        /// of the <see cref="ActorSwimLane"/>.
        /// </summary>
        public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
        {
            get
            {
                if (decorators == null)
                {
                    decorators = base.CreateDecorators();
    				global::System.EventHandler decoratorsInitialized = DecoratorsInitialized;
					if (decoratorsInitialized != null)
					{
						decoratorsInitialized(this, global::System.EventArgs.Empty);
					}
                }
                return decorators;
            }
        }

        /// <summary>
        /// Finds Decorators in the static Decorators list by decorator name.
        /// </summary>
        /// <param name="decoratorName">Decorator name</param>
        /// <returns>Requested Decorator or null if no Decorator with corresponding name found.</returns>
        public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindActorSwimLaneDecorator(string decoratorName)
        {
            // this allows us to write
            // Decorator d = ClassName.FindActorSwimLaneDecorator("decoratorName");
            if (decorators == null)
            {
                return null;
            }
            return FindDecorator(decorators, decoratorName);
        }
		#endregion		//region Decorators

		#region Initialization

		/// <summary>
		/// OnInitialize override to set <see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator"/> HostShape.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
            foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
            {
                if (decorator.RequiresHost)
                {
                    decorator.ConfigureHostShape(this);
                }
            }
		}
		#endregion

		#region DefaultSize

		/// <summary>
		/// Default Size
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get { return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.0, 0.0); }
		}

		#endregion // DefaultSize

		#region ForwardDragDropToParent

		/// <summary>
		/// ForwardDragDropToParent
		/// </summary>
		public override bool ForwardDragDropToParent
		{
			get { return false; }
		}
		#endregion // ForwardDragDropToParent

		#region InitializeResources

		/// <summary>
		/// ActorSwimLane InitializeResources override.
		/// </summary>
		/// <param name="classStyleSet">Class StyleSet.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			
			// Override the BrushSettings that are
			// specified in the base class here.
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.LightBlue);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.SwimlaneHeaderBackground, brushSettings);
		}
		#endregion		//InitializeResources

		#region ShapeFields initialization

		/// <summary>
		/// ActorSwimLane InitializeShapeFields method override.
		/// </summary>
		/// <param name="shapeFields">Properties shapeFields IList to add to.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// Add TextFields for displayed properties
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField ActorName = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("ActorName");
			ActorName.DefaultText = global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("ActorSwimLaneActorNameDefaultText");
			ActorName.DefaultFocusable = true;
			ActorName.DefaultAutoSize = true;
			ActorName.AnchoringBehavior.MinimumHeightInLines = 1;
			ActorName.AnchoringBehavior.MinimumWidthInCharacters = 1;
			ActorName.DefaultAccessibleState =  global::System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(ActorName);
		}
		#endregion //ShapeFields initialization

		#region Decorators initialization

		/// <summary>
		/// ActorSwimLane InitializeDecorators method override.
		/// </summary>
		/// <param name="shapeFields">Availiable <see cref="Microsoft.VisualStudio.Modeling.Diagrams.ShapeField"/> objects collection.</param>
		/// <param name="decorators"><see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator"/>s collection to add decorators to.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);

			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField ActorName = FindShapeField(shapeFields, "ActorName");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator ptcDecorator1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(ActorName, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(ptcDecorator1);
		}
		#endregion //Decorators initialization

		#region ShouldAutoPlaceChildShapes
		/// <summary>
		/// ShouldAutoPlaceChildShapes
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes
		{
			get { return true; }
		}
		#endregion // ShouldAutoPlaceChildShapes
	}
	#endregion	//ActorSwimLane
}
#pragma warning restore 1591
