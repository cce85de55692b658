using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

namespace dorbevo.Modelling.ClassDiagrams
{
    /// <summary>
    /// A note shape on the diagram: a brown-outlined khaki box whose one editable text field,
    /// "Comment", is centred on the shape and sizes itself to its text.
    /// </summary>
    [DomainObjectId("dc41e7bc-56d0-4974-9a43-6189d97b8d65")]
    [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.CommentBoxShape.DisplayName", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
    [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.CommentBoxShape.Description", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
    [CLSCompliant(true)]
    public class CommentBoxShape : NodeShape
    {
        #region Constructor, domain properties
        /// <summary>
        /// Domain class Id for CommentBoxShape.
        /// </summary>
        public static readonly Guid DomainClassId = new Guid(0xdc41e7bc, 0x56d0, 0x4974, 0x9a, 0x43, 0x61, 0x89, 0xd9, 0x7b, 0x8d, 0x65);
        
        /// <summary>
        /// CommentBoxShape Constructor, used during deserialization, TransactionManager has been disabled when this constructor is called.
        /// </summary>
        /// <param name="store">The Store where this element will be created.</param>
        /// <param name="propertyAssignments">List of domain properties and their corresponding values that should be applied after the element is created, but before OnInitialize is called.</param>
        public CommentBoxShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : this(store != null ? store.DefaultPartition : null, propertyAssignments)
        {
        }

        /// <summary>
        /// CommentBoxShape Constructor, used during deserialization, TransactionManager has been disabled when this constructor is called.
        /// </summary>
        /// <param name="partition">The Partition where this element will be created.</param>
        /// <param name="propertyAssignments">List of domain properties and their corresponding values that should be applied after the element is created, but before OnInitialize is called.</param>
        public CommentBoxShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }
        #endregion
        #region StyleSet, shapeFields, decorators
        #region ClassStyleSet
        /// <summary>
        /// Shared by every CommentBoxShape instance; built once on first access and never rebuilt,
        /// so InitializeResources runs only for the first shape.
        /// </summary>
        private static StyleSet classStyleSet;
		/// <summary>
		/// Shape class stylesheet info
		/// </summary>
        protected override StyleSet ClassStyleSet
        {
            get
            {
                // The lazy check is not locked, so two threads reaching it at once could each
                // build a style set; the last assignment wins.
                if (classStyleSet == null)
                {
                    classStyleSet = CreateClassStyleSet();
                }
                return classStyleSet;
            }
        }
        #endregion

        #region ShapeFields
        /// <summary>
        /// One list for all instances; CreateShapeFields calls InitializeShapeFields, so the
        /// "Comment" field is added once per type, not once per shape.
        /// </summary>
        private static IList<ShapeField> shapeFields;
		
		/// <summary>
		/// Collection of ShapeField objects containing that describe the layout of the shapes text fields
		/// </summary>
        public override IList<ShapeField> ShapeFields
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
        #endregion

        #region Decorators
        private static IList<Decorator> decorators;

        /// <summary>
        /// Raised only once per type, right after the shared decorator list is first built, so
        /// handlers subscribed later never see it.
        /// </summary>
        public static event EventHandler DecoratorsInitialized;
		
		/// <summary>
		/// Collection of Decorator objects containing text and image decorator objects to be shown on the shape's boundary
		/// </summary>
        public override IList<Decorator> Decorators
        {
            get
            {
                if (decorators == null)
                {
                    // CreateDecorators builds the fields it needs through InitializeDecorators,
                    // which looks up "Comment"; the field name there and in InitializeShapeFields
                    // must match.
                    decorators = base.CreateDecorators();
                    if (DecoratorsInitialized != null)
                    {
                        DecoratorsInitialized(this, EventArgs.Empty);
                    }
                }
                return decorators;
            }
        }
        #endregion

        #region FindDecorators
        /// <summary>
        /// Finds a decorator created for instances of the shape.
        /// </summary>
        /// <param name="decoratorName">The name of the decorator to be found.</param>
        /// <returns>A <see cref="Decorator"/> with the specified name.</returns>
        public static Decorator FindCommentBoxShapeDecorator(string decoratorName)
        {
            // Returns null until some instance has read Decorators, because the list is only built
            // lazily.
            if (decorators == null)
            {
                return null;
            }
            return ShapeElement.FindDecorator(decorators, decoratorName);
        }
        #endregion
        #endregion

        #region Overriden Methods
        /// <summary>
        /// Called after a new ShapeElement has been created. Do not call this method explicitly; it is called
        /// automatically when the element is created.
        /// </summary> 
        public override void OnInitialize()
        {
            base.OnInitialize();
            // Reading Decorators here may be what first builds the shared list and raises
            // DecoratorsInitialized.
            foreach (Decorator decorator in Decorators)
            {
                // Only decorators hosted in a separate shape need that host tied to this instance.
                if (decorator.RequiresHost)
                {
                    decorator.ConfigureHostShape(this);
                }
            }
        }

		/// <summary>
		/// The size of the CommentBoxShape
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// In diagram units (inches): 1.5 wide by 0.3 high, roughly one line of text;
				// auto-size on the text field can grow it.
				return new SizeD(1.5, 0.3);
			}
		}

		/// <summary>
		/// Initializes the class style set.
		/// </summary>
		/// <param name="classStyleSet">
		/// The class's StyleSet.
		/// </param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			// Base resources are set first so the pen and brush overrides below replace the
			// defaults rather than being replaced by them.
			base.InitializeResources(classStyleSet);
            
            //Set the outline color
            PenSettings akmOutlineColor = new PenSettings();
            akmOutlineColor.Color = Color.FromKnownColor(KnownColor.Brown);
            classStyleSet.OverridePen(DiagramPens.ShapeOutline, akmOutlineColor);

            BrushSettings akmBackgroundColor = new BrushSettings();
            akmBackgroundColor.Color = Color.FromKnownColor(KnownColor.Khaki);
		    classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, akmBackgroundColor);

		}
        /// <summary>
        /// Gets a value that indicates whether the shape's background gradient is drawn.
        /// </summary>
        public override bool HasBackgroundGradient
        {
            // With the gradient on, the khaki background brush is drawn as a horizontal gradient
            // instead of a flat fill.
            get { return true; }
        }

        /// <summary>
        /// Gets the direction of the shape's background gradient.
        /// </summary>
        public override LinearGradientMode BackgroundGradientMode
        {
            get { return LinearGradientMode.Horizontal; }
        }

        /// <summary>
        /// Adds ShapeField objects to a supplied collection that describe the layout of the shape's text fields.
        /// </summary>
        /// <param name="shapeFields">A collection of <see cref="ShapeField"/> objects to which the shape field should 
        /// be added.</param>
        protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
        {
            base.InitializeShapeFields(shapeFields);

            //Text ShapeField CommentBoxShapeCommentText
            TextField commentBoxShapeCommentText = new TextField("Comment");
            // Shown while the comment is empty; the key must exist in the domain model resources
            // or the default text is null.
            commentBoxShapeCommentText.DefaultText = ClassDiagramsDomainModel.SingletonResourceManager.GetString("CommentBoxShapeCommentDefaultText");
            // Focusable so the user can select the text and edit it in place.
            commentBoxShapeCommentText.DefaultFocusable = true;
            commentBoxShapeCommentText.DefaultAutoSize = true;
            // The minimums of one line and one character keep the field from shrinking to nothing
            // when the text is empty.
            commentBoxShapeCommentText.AnchoringBehavior.MinimumHeightInLines = 1.0;
            commentBoxShapeCommentText.AnchoringBehavior.MinimumWidthInCharacters = 1.0;
            commentBoxShapeCommentText.DefaultAccessibleState = AccessibleStates.Invisible;
            shapeFields.Add(commentBoxShapeCommentText);
        }

        /// <summary>
        /// Initializes the decorator objects and text fields.
        /// </summary>
        /// <param name="shapeFields">A collection of <see cref="ShapeField"/> objects defining text fields.</param>
        /// <param name="decorators">A collection of <see cref="Decorator"/> objects defining text and image decorators.</param>
        protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
        {
            base.InitializeDecorators(shapeFields, decorators);
            // Must use the same name, "Comment", given to the TextField in InitializeShapeFields,
            // or this finds nothing.
            ShapeField commentField = ShapeElement.FindShapeField(shapeFields, "Comment");
            // An empty offset keeps the text exactly at the centre of the box.
            Decorator commentCenterDecorator = new ShapeDecorator(commentField, ShapeDecoratorPosition.Center, PointD.Empty);
            decorators.Add(commentCenterDecorator);
        }

        /// <summary>
        /// Called after the size of the shape has been changed to the default size by the ResetToPreferredShape method.
        /// sizeDelta is the preferred size of the shape minus its size before ResetToPreferredShape.
        /// </summary>
        /// <param name="fixupState">The BoundsFixupState for the current fixup loop.</param>
        /// <param name="iteration">The iteration count for this fixup loop. 0 indicates the first pass.</param>
        /// <param name="createdDuringViewFixup">true if OnBoundsFixup is being called on a newly created shape.</param>
        public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
        {
            base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
            // Hosted decorators are repositioned only on the first fixup pass, so later passes do
            // not move them again.
            if(iteration == 0)
            {
                foreach (Decorator decorator in Decorators)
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
}
