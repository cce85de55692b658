#pragma warning disable 1591

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// GeneralizationLink domain class.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("f8f36da1-1b80-49f6-8131-0d687d469b8e")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.GeneralizationLink.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.GeneralizationLink.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class GeneralizationLink : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// GeneralizationLink domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xf8f36da1, 0x1b80, 0x49f6, 0x81, 0x31, 0x0d, 0x68, 0x7d, 0x46, 0x9b, 0x8e);

		/// <summary>
		/// Default constructor.
		/// </summary>
        /// <param name="store">Store where the element is to be created.</param>
        /// <param name="propertyAssignments">List of domain properties and their values to be set after the element is created.</param>
		public GeneralizationLink(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor for partitioning.
		/// </summary>
        /// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their values to be set after the element is created.</param>
		public GeneralizationLink(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#region Control routing style

		/// <summary>
		/// Static, so one style set is shared by all GeneralizationLink shapes. With no
		/// InitializeResources override, the base pens are used, giving a solid line.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Gets the StyleSet for this shape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The null check is the only guard against concurrent first builds.
				if (GeneralizationLink.classStyleSet == null)
				{
					GeneralizationLink.classStyleSet = this.CreateClassStyleSet();
				}
				return GeneralizationLink.classStyleSet;
			}
		}

		#endregion

		#region Control shape fields

		/// <summary>
		/// Shared by all instances and created on the first read.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Gets the list of ShapeFields for this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (GeneralizationLink.shapeFields == null)
				{
					// base.CreateShapeFields() should add shapefields 
					GeneralizationLink.shapeFields = base.CreateShapeFields();
				}
				return GeneralizationLink.shapeFields;
			}
		}

		#endregion

        #region Control decorators

        /// <summary>
        /// Shared by all instances. No InitializeDecorators override here, so this list holds only
        /// what the base class creates.
        /// </summary>
        private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

        /// <summary>
        /// Raised the first time the Decorators property getter is called.
        /// Gives a chance for listeners to control layout, by setting the IsVisible and AdornmentId on the ShapeFields.
        /// </summary>
        public static event global::System.EventHandler DecoratorsInitialized;

        /// <summary>
        /// Gets the list of Decorators for this shape.
        /// </summary>
        /// <remarks>
        /// Decorators must be constructed lazily on demand. Users can set the IsVisible and AdornmentId on the ShapeFields 
        /// in the event handler for GeneralizationLink.DecoratorsInitialized event.
        /// </remarks>
        public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
        {
            get
            {
                if (GeneralizationLink.decorators == null)
                {
                    // base.CreateDecorators() should add decorators
                    GeneralizationLink.decorators = base.CreateDecorators();
                    // The delegate is copied locally so that a concurrent unsubscribe cannot cause
                    // a null call.
                    global::System.EventHandler handler = GeneralizationLink.DecoratorsInitialized;
                    if (handler != null)
                    {
                        // Raised once, on the first read only.
                        handler(this, global::System.EventArgs.Empty);
                    }
                }
                return GeneralizationLink.decorators;
            }
        }

        /// <summary>
        /// Finds the decorator with the specified name created in the GeneralizationLink.InitializeDecorators method.
        /// </summary>
        /// <param name="decoratorName">The name of the decorator to find.</param>
        /// <returns>The decorator with the specified name or null if it cannot be found.</returns>
        public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindGeneralizationLinkDecorator(global::System.String decoratorName)
        {
            // Returns null until Decorators has been read at least once.
            if (GeneralizationLink.decorators == null)
            {
                return null;
            }
            return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(GeneralizationLink.decorators, decoratorName);
        }

        #endregion

		#region Control instance resources
		/// <summary>
		/// Initializes instance resources for this shape.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// A hollow arrow at the target end and nothing at the source end. It is set for each
			// instance, since this override runs for every shape.
			this.SetDecorators(null, global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorHollowArrow, false);
		}

		#endregion
	}

}
#pragma warning restore 1591
