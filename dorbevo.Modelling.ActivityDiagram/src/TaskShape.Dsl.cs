namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using DslDesign = Microsoft.VisualStudio.Modeling.Design;

	/// <summary>
	/// TaskShape is used to render Task.
	/// </summary>
	[CLSCompliant(true)]
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.TaskShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.TaskShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
    [DomainObjectId("b2db2ff1-47d9-4e18-944f-1c739419e086")]
	public class TaskShape : NodeShape
	{
        #region Constructor
		/// <summary>
		/// TaskShape Constructor.
		/// </summary>
        /// <param name="store">Store where the element is to be created.</param>
        /// <param name="propertyAssignments">List of domain properties and their corresponding values for the newly created element.</param>
        public TaskShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// TaskShape Constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values for the newly created element.</param>
		public TaskShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
        #endregion

        #region Constants
        /// <summary>
        /// DomainClass Id for TaskShape.
        /// </summary>
        public static readonly Guid DomainClassId = new Guid(0xb2db2ff1, 0x47d9, 0x4e18, 0x94, 0x4f, 0x1c, 0x73, 0x94, 0x19, 0xe0, 0x86);
        #endregion

        #region Properties
		/// <summary>
		/// Returns the class style set to be used.
		/// Override this method to select a custom StyleSet
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			// The style set is static and built on first use, so every TaskShape shares it and
			// InitializeResources runs once per type, not per shape.
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}

				return classStyleSet;
			}
		}

        /// <summary>
        /// returns the fields that make up the shape.
        /// Override this method to use a custom shape field configuration
        /// </summary>
        public override IList<ShapeField> ShapeFields
        {
            get
            {
                // Shape fields are static and shared by all instances; base.CreateShapeFields
                // calls InitializeShapeFields once.
                if (shapeFields == null)
                {
                    // Call generated code
                    shapeFields = base.CreateShapeFields();
                }

                return shapeFields;
            }
        }

        /// <summary>
        /// Called when the shape decorators have been initialized.
        /// This allows derived classes to make custom modifications
        /// after the decorators are initialized.
        /// </summary>
        public static event EventHandler DecoratorsInitialized;

        /// <summary>
        /// Returns the decorators that surround the edge of the shape.
        /// Override this method to use custom decorators.
        /// </summary>
        public override IList<Decorator> Decorators
        {
            get
            {
                // Decorators are built once and shared; base.CreateDecorators fills them in
                // through InitializeDecorators, which needs the shape fields to exist already.
                if (decorators == null)
                {
                    // Call generated code
                    decorators = base.CreateDecorators();
                    // Raised only the first time the shared list is built, so handlers that
                    // subscribe later never see it.
                    if (DecoratorsInitialized != null)
                    {
                        DecoratorsInitialized(this, EventArgs.Empty);
                    }
                }

                return decorators;
            }
        }

        /// <summary>
        /// Finds a shape decorator for a custom TaskShape.
        /// </summary>
        /// <param name="decoratorName">The name of the decorator to find</param>
        /// <returns>The decorator.  Null if it doesn't exist</returns>
        public static Decorator FindTaskShapeDecorator(string decoratorName)
        {
            // Returns null until some TaskShape has read Decorators, because the static list is
            // filled lazily.
            return null == decorators ? null : ShapeElement.FindDecorator(decorators, decoratorName);
        }
        #endregion

        #region Event implementations
        /// <summary>
        /// OnInitialize
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            // Set custom auto-size options for decorators filling this host shape.
            foreach (Decorator decorator in Decorators)
            {
                if (decorator.RequiresHost)
                {
				    decorator.ConfigureHostShape(this);
                }
            }
        }

        /// <summary>
        /// Returns the default size for this custom Shape type.
        /// </summary>
		public override SizeD DefaultSize
        {
            // Width and height are in world units (inches), so a new task is 1.2 wide by 0.35
            // tall.
            get { return new SizeD(1.2, 0.35); }
        }

		/// <summary>
        /// Initialize the shape resources for this type. (autogenerated)
		/// </summary>
        /// <param name="classStyleSet">Style set that the resources will be added to.</param>
        protected override void InitializeResources(StyleSet classStyleSet)
        {
            base.InitializeResources(classStyleSet);
			BrushSettings brushSettings = new BrushSettings();
            // With HasBackgroundGradient true, this brush colour is the base of the horizontal
            // gradient fill.
            brushSettings.Color = Color.FromKnownColor(KnownColor.LightSteelBlue);
            classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);
        }

        #region Autogenerated shape properties
        /// <summary>
        /// Returns whether the shape has a gradient background.
        /// </summary>
        public override bool HasBackgroundGradient
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the direction of the background gradient.
        /// </summary>
        public override LinearGradientMode BackgroundGradientMode
        {
            get
            {
                return LinearGradientMode.Horizontal;
            }
        }

        /// <summary>
        /// Returns the geometry for the shape.
        /// </summary>
        public override ShapeGeometry ShapeGeometry
        {
            get
            {
                return ShapeGeometries.RoundedRectangle;
            }
        }
        #endregion

		/// <summary>
        /// Initalizes the shape fields which make up this shape (autogenerated).
		/// </summary>
        /// <param name="shapeFields">ShapeField collection which the fields will be added to.</param>
        protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
        {
            base.InitializeShapeFields(shapeFields);

            // Text Field: Name
            TextField nameTextField = new TextField("Name");
            // Shown while the task's Name is empty; if the resource is missing, the field gets a
            // null default.
            nameTextField.DefaultText = ActivityDomainModel.SingletonResourceManager.GetString("TaskShapeNameDefaultText");
            nameTextField.DefaultFocusable = true;
            // Auto-size lets the text field grow with the name, and the minimum of one line by one
            // character keeps it from shrinking to nothing.
            nameTextField.DefaultAutoSize = true;
            nameTextField.AnchoringBehavior.MinimumHeightInLines = 1;
            nameTextField.AnchoringBehavior.MinimumWidthInCharacters = 1;
            // Hidden from accessibility tools, presumably so the name is not reported separately
            // from the shape.
            nameTextField.DefaultAccessibleState = AccessibleStates.Invisible;
            
            shapeFields.Add(nameTextField);
            
            // Image Field: SubTask
            ImageField subTaskImageField = new ImageField("SubTask");
            subTaskImageField.DefaultImage = ImageHelper.GetImage(ActivityDomainModel.SingletonResourceManager.GetObject("TaskShapeSubTaskDefaultImage"));
            
            shapeFields.Add(subTaskImageField);
        }

		/// <summary>
        /// Initializes the decorators surrounding this shape (autogenerated).
		/// </summary>
        /// <param name="shapeFields">ShapeField collection which has been initialized with initalializeShapeFields</param>
        /// <param name="decorators">Decorator collection which the decorators will be added to.</param>
        protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
        {
            base.InitializeDecorators(shapeFields, decorators);
            // Looked up by the exact field names added in InitializeShapeFields; renaming one side
            // without the other gives a null field and a broken decorator.
            ShapeField nameShapeField = ShapeElement.FindShapeField(shapeFields, "Name");
            Decorator nameDecorator = new ShapeDecorator(nameShapeField, ShapeDecoratorPosition.Center, PointD.Empty);
            decorators.Add(nameDecorator);
            ShapeField subTaskShapeField = ShapeElement.FindShapeField(shapeFields, "SubTask");
			// The sub-task icon sits inside the shape at the lower right with zero offset, so it
			// stays in the corner when the shape resizes.
			Decorator subTaskDecorator = new ShapeDecorator(subTaskShapeField, ShapeDecoratorPosition.InnerBottomRight, PointD.Empty);
            decorators.Add(subTaskDecorator);
        }

		/// <summary>
        /// OnBoundsFixup. Resize the shape decorators if needed (autogenerated).
		/// </summary>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
            // Repositions host-filling decorators only on the first fixup pass, so later passes of
            // the same fixup do not redo it.
            if (iteration == 0)
            {
                foreach (Decorator decorator in this.Decorators)
                {
                    if (decorator.RequiresHost)
                    {
                        decorator.RepositionHostShape(decorator.GetHostShape(this));
                    }
                }
            }
		}
        #endregion
		#region Class fields
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
		#endregion
    }
}
