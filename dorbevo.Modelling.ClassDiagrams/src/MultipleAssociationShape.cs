using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

namespace dorbevo.Modelling.ClassDiagrams
{
    /// <summary>
    /// An image-only shape used as the junction where several associations meet; it has no text
    /// fields or decorators of its own.
    /// </summary>
    [DomainObjectId("72471039-c875-4b67-aa16-9947af6e5db1")]
    [CLSCompliant(true)]
    [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationShape.DisplayName", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
    [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationShape.Description", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
    public class MultipleAssociationShape : ImageShape
    {
        #region Constructor, domain properties
        /// <summary>
        /// Domain class Id for MultipleAssociationShape.
        /// </summary>
        public static readonly Guid DomainClassId = new Guid(0x72471039, 0xc875, 0x4b67, 0xaa, 0x16, 0x99, 0x47, 0xaf, 0x6e, 0x5d, 0xb1);
        
        /// <summary>
        /// MultipleAssociationShape Constructor, used during deserialization, TransactionManager has been disabled when this constructor is called.
        /// </summary>
        /// <param name="store">The Store where this element will be created.</param>
        /// <param name="propertyAssignments">List of domain properties and their corresponding values that should be applied after the element is created, but before OnInitialize is called.</param>
        public MultipleAssociationShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : this(store != null ? store.DefaultPartition : null, propertyAssignments)
        {
        }

        /// <summary>
        /// MultipleAssociationShape Constructor, used during deserialization, TransactionManager has been disabled when this constructor is called.
        /// </summary>
        /// <param name="partition">The Partition where this element will be created.</param>
        /// <param name="propertyAssignments">List of domain properties and their corresponding values that should be applied after the element is created, but before OnInitialize is called.</param>
        public MultipleAssociationShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }
        #endregion
        #region StyleSet, shapeFields, decorators
        #region ClassStyleSet
        /// <summary>
        /// Shared by all instances and built on first access; see the same pattern in
        /// CommentBoxShape.
        /// </summary>
        private static StyleSet classStyleSet;
		/// <summary>
		/// Shape class stylesheet info
		/// </summary>
        protected override StyleSet ClassStyleSet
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

        #region ShapeFields
        /// <summary>
        /// One list for the whole type; ImageShape supplies whatever fields it defines itself.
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
        /// Raised only once per type, when the shared decorator list is first built.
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
        public static Decorator FindMultipleAssociationShapeDecorator(string decoratorName)
        {
            // Null until some instance has read Decorators.
            if (decorators == null)
            {
                return null;
            }
            return ShapeElement.FindDecorator(decorators, decoratorName);
        }
        #endregion
        #endregion

        #region ImageShape Methods
        /// <summary>
        /// The image to display on the shape
        /// </summary>
        protected override Image Image
        {
            get
            {
                // The image is reloaded from resources on every read; the
                // "MultipleAssociationShapeImage" key must exist in the domain model resources.
                global::System.Resources.ResourceManager resources = global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.SingletonResourceManager;
                return global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resources.GetObject("MultipleAssociationShapeImage"));
            }
        }
        #endregion
    }
}
