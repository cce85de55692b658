/*
 * Draws flow links as connectors with an empty arrowhead at the target end and one text label
 * above the middle of the line. An abstract base holds the shared appearance, and a concrete class
 * adds only the public constructors. The style set, shape fields and decorators are static, so
 * each is built once, on first read, and then shared by every connector of this class. The first
 * read of Decorators runs InitializeDecorators and then raises the static DecoratorsInitialized
 * event. That event is the one moment at which a subscribed handler can bind the label to model
 * data.
 */
#pragma warning disable 1591

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// DomainClass FlowConnector.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("d4c8d02c-f486-483e-86e9-f2192ad436b1")]
    [global::System.CLSCompliant(true)]
    [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.FlowConnector.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.FlowConnector.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	public abstract class FlowConnectorBase : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// FlowConnector domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd4c8d02c, 0xf486, 0x483e, 0x86, 0xe9, 0xf2, 0x19, 0x2a, 0xd4, 0x36, 0xb1);

		/// <summary>
		/// FlowConnector Constructor.
		/// </summary>
		/// <param name="partition">Partition where the instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values.</param>
		protected FlowConnectorBase(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion
		#region StyleSets

		/// <summary>
		/// Shared by all instances of the class; it stays null until ClassStyleSet is first read.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Get the StyleSet for this shape
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The first connector to ask builds the style set through CreateClassStyleSet, and
				// every later connector gets that same object back.
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		#region Properties

		/// <summary>
		/// Gets the collection of ShapeField objects defined by this ShapeElement subclass.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Built once through CreateShapeFields, which runs InitializeShapeFields, and then
				// reused by every instance.
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}

		#endregion
		#region DecoratorsInitialized event

		/// <summary>
		/// Occurs when all decorators are constructed during initial diagram display.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;
		#endregion
		#region Decorators

		/// <summary>
		/// Gets the collection of Decorator objects defined by this ShapeElement subclass.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Only the first read builds the shared list, so the event below fires only once,
				// with whichever connector read Decorators first as sender; a handler attached
				// after that never runs.
				if (decorators == null)
				{
					decorators = CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Return the Decorator with the specified name.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindFlowConnectorDecorator(string decoratorName)
		{
			// Reads the static list without building it, so this lookup returns null until some
			// connector has read Decorators.
			global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> localDecorators = decorators;
			return (localDecorators == null) ? null : global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(localDecorators, decoratorName);
		}
		#endregion
		#region Private static members

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		#endregion
		#region InitializeInstance method

		/// <summary>
		/// OnInitialize method, called when instantiating a ShapeElement
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here also triggers the one-time build and the
			// DecoratorsInitialized event if no connector has done so yet; decorators that need a
			// host shape are then configured against this connector.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator testDecorator in Decorators)
			{
				if (testDecorator.RequiresHost)
				{
					testDecorator.ConfigureHostShape(this);
				}
			}
		}

		/// <summary>
		/// InitializeInstanceResources method.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
            // The from end gets no decorator (null) and the to end an empty arrowhead, so the
            // arrow points at the flow's target.
            global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator endDecorator = global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorEmptyArrow;
            // Create linkDecorators, leaving the from end empty and giving the to end the new Decorator
            this.SetDecorators(null, endDecorator, false);
		}
		#endregion
		#region InitializeShapeFields/InitializeDecorators methods

		/// <summary>
		/// InitializeShapeFields method.
		/// </summary>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
		}

		/// <summary>
		/// InitializeDecorators method.
		/// </summary>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			{
                {
					// This field name must equal the name FlowConnectorDecoratorMap looks up in
					// StateDiagram; if the two differ, FindDecorator there finds no decorator and
					// the label is never bound to the flow's EventGuardEffectLabel property.
					global::Microsoft.VisualStudio.Modeling.Diagrams.TextField tempField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("EventGuardEffectLabel");
					// The text shown before any value is bound comes from the domain model's
					// resource manager under this key.
					tempField.DefaultText = global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager.GetString("FlowConnectorEventGuardEffectLabelDefaultText");
					tempField.DefaultFocusable = true;
                    tempField.DefaultAutoSize = true;
					// Keeps the label at least one line high and one character wide, so an empty
					// label still has a minimal size.
					tempField.AnchoringBehavior.MinimumHeightInLines = (double)1;
					tempField.AnchoringBehavior.MinimumWidthInCharacters = (double)1;
					tempField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
					// Places the label at the top centre of the connector with no offset
					// (PointD.Empty).
					global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator tempDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(tempField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.CenterTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
					decorators.Add(tempDecorator);
				}
			}
		}
		#endregion
	}
	[global::System.CLSCompliant(true)]
	public class FlowConnector : FlowConnectorBase
	{
		/// <summary>
		/// A null store gives a null partition, which is passed on to the base constructor
		/// unchanged.
		/// </summary>
		public FlowConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		public FlowConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}
}
#pragma warning restore 1591
