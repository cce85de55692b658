namespace dorbevo.Modelling.ActivityDiagram
{
	#region CommentConnector class.
	#region CommentConnector domain class declaration.
	/// <summary>
	/// Domain class CommentConnector.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("b6474c9e-2560-4ee4-94c2-6b9979b48396")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.CommentConnector.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.CommentConnector.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class CommentConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id.
		/// <summary>
		/// CommentConnector domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xb6474c9e, 0x2560, 0x4ee4, 0x94, 0xc2, 0x6b, 0x99, 0x79, 0xb4, 0x83, 0x96);

		/// <summary>
		/// CommentConnector domain class constructor.
		/// </summary>
		/// <param name="store">Store where new element is to be added.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once element has been created and added to store. List can be empty.</param>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartition, propertyAssignments)
		{
		}

		/// <summary>
		/// CommentConnector domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be added.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once element has been created and added to store. List can be empty.</param>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Methods.
		#region Style and Resource configuration.
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet = null;
		/// <summary>
		/// The shared StyleSet for this class.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet 
		{
			get
			{
				// The style set is created lazily on first access and cached for the class, so
				// InitializeResources colours apply to all comment links together. The
				// check-then-assign has no lock.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields = null;
		/// <summary>
		/// List of ShapeFields shown in CommentConnector shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					// Shape fields are built once and shared by all instances, like the style set.
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		private static global::System.EventHandler decoratorsInitialized;

		/// <summary>
		/// An event that is raised after the Decorators collection is initialized.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1070:DoNotExposeGenericLists")] // Under "Microsoft.Design", "CA1070 : Microsoft.Design : Do not expose generic list type 'IList<T>' in the signature of event decoratorsInitialized when possible.")]
		public static event global::System.EventHandler DecoratorsInitialized
		{
			// Synchronized on a static event locks on the type, so concurrent subscribers do not
			// lose each other's handlers. Raising the event in Decorators takes no such lock.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				decoratorsInitialized += value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				decoratorsInitialized -= value;
			}
		}

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		/// <summary>
		/// List of Decorators shown in CommentConnector shape.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")] // Under "Microsoft.Design", "CA1002 : Microsoft.Design : Do not expose generic list members of type 'IList<T>' in 'CommentConnector.Decorators'. 'CommentConnector.Decorators' contains parameter 'decorators' with generic type 'IList<T>'.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")] // Under "Microsoft.Design", "CA1006 : Microsoft.Design : In method 'CommentConnector.Decorators', parameter 'decorators' is a nested generic type that is not currently supported.")]
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// The decorator list is static, so it is built once for the whole class and
					// then shared by every CommentConnector instance. The event fires only on that
					// first build; handlers added later never see it.
					decorators = base.CreateDecorators();
					// Raise the event now that the collection is initialized.
					if (decoratorsInitialized != null)
					{
						// Handlers receive the instance whose access triggered creation as the
						// sender, but the list they see is class-wide. Handlers may add to it
						// before any shape uses it.
						decoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Returns the Decorator specified.
		/// </summary>
		/// <param name="decoratorName">The name of the decorator.</param>
		/// <returns>Decorator.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindCommentConnectorDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators, because this static lookup
			// does not trigger creation itself.
			if (decorators == null) return null;
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}

		/// <summary>
		/// InitializeResources method.
		/// </summary>
		/// <param name="classStyleSet">Style set to associate with the shape's default resources.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			penSettings0.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, penSettings0);
			// The same pen settings object is reused after the decorator pen was set. The dash
			// style is changed only after that, so the connection line is dotted grey while the
			// arrow-head pen stays solid grey. Moving this line above the first OverridePen would
			// make the decorator dotted too.
			penSettings0.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
			// The connection line gets the dotted grey pen; this is what distinguishes comment
			// links from flow links visually.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, penSettings0);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSettings0.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, brushSettings0);
		}		

		[global::System.CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			get
			{
				// Comment links are routed as straight lines rather than rectilinear paths, so
				// they run directly from the comment to its target.
				return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRouteStraight;
			}
		}

		#endregion
		#endregion
	}
	#endregion
	#endregion
}
namespace dorbevo.Modelling.ActivityDiagram
{
	#region FlowConnector class.
	#region FlowConnector domain class declaration.
	/// <summary>
	/// Domain class FlowConnector.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("a9f72027-f97a-41d7-902d-69b63afcdcd8")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.FlowConnector.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.FlowConnector.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class FlowConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id.
		/// <summary>
		/// FlowConnector domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xa9f72027, 0xf97a, 0x41d7, 0x90, 0x2d, 0x69, 0xb6, 0x3a, 0xfc, 0xdc, 0xd8);

		/// <summary>
		/// FlowConnector domain class constructor.
		/// </summary>
		/// <param name="store">Store where new element is to be added.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once element has been created and added to store. List can be empty.</param>
		public FlowConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartition, propertyAssignments)
		{
		}

		/// <summary>
		/// FlowConnector domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be added.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once element has been created and added to store. List can be empty.</param>
		public FlowConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Methods.
		#region Style and Resource configuration.
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet = null;
		/// <summary>
		/// The shared StyleSet for this class.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet 
		{
			get
			{
				// Cached once per class; every FlowConnector shares the navy styling produced by
				// InitializeResources.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields = null;
		/// <summary>
		/// List of ShapeFields shown in FlowConnector shape.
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

		private static global::System.EventHandler decoratorsInitialized;

		/// <summary>
		/// An event that is raised after the Decorators collection is initialized.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1070:DoNotExposeGenericLists")] // Under "Microsoft.Design", "CA1070 : Microsoft.Design : Do not expose generic list type 'IList<T>' in the signature of event decoratorsInitialized when possible.")]
		public static event global::System.EventHandler DecoratorsInitialized
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				decoratorsInitialized += value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				decoratorsInitialized -= value;
			}
		}

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		/// <summary>
		/// List of Decorators shown in FlowConnector shape.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")] // Under "Microsoft.Design", "CA1002 : Microsoft.Design : Do not expose generic list members of type 'IList<T>' in 'FlowConnector.Decorators'. 'FlowConnector.Decorators' contains parameter 'decorators' with generic type 'IList<T>'.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")] // Under "Microsoft.Design", "CA1006 : Microsoft.Design : In method 'FlowConnector.Decorators', parameter 'decorators' is a nested generic type that is not currently supported.")]
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// Built once per class and shared by all FlowConnectors; the guard decorator
					// added in InitializeDecorators therefore exists a single time, not per link.
					decorators = base.CreateDecorators();
					// Raise the event now that the collection is initialized.
					if (decoratorsInitialized != null)
					{
						decoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Returns the Decorator specified.
		/// </summary>
		/// <param name="decoratorName">The name of the decorator.</param>
		/// <returns>Decorator.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindFlowConnectorDecorator(string decoratorName)
		{
			// Null before any FlowConnector has built the shared list, so the guard decorator
			// cannot be found that early.
			if (decorators == null) return null;
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}

		/// <summary>
		/// OnInitialize method.
		/// </summary>
		public override void OnInitialize()
		{
			// The base initialization must run before the decorators are walked. Reading
			// Decorators here may build the shared static list and fire DecoratorsInitialized on
			// first use.
			base.OnInitialize();
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				// Only decorators that need a host shape, such as the editable guard text, are
				// attached to this instance. The list is shared by every FlowConnector, but
				// hosting is configured per shape.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}

		/// <summary>
		/// InitializeResources method.
		/// </summary>
		/// <param name="classStyleSet">Style set to associate with the shape's default resources.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			penSettings0.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Navy);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, penSettings0);
			// Line and decorator share one navy pen with no dash style, so control-flow links are
			// drawn solid navy end to end.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, penSettings0);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSettings0.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Navy);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, brushSettings0);
		}

		/// <summary>
		/// InitializeInstanceResources method.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// Puts an empty arrow head on the target end and nothing on the source end, giving the
			// link its direction. This runs per instance, after class-level resources.
			this.SetDecorators(null, global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorEmptyArrow, false);
		}		

		/// <summary>
		/// InitializeShapeFields method.
		/// </summary>
		/// <param name="shapeFields">List of ShapeFields to populate.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Required method parameters.")]
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// Adds nothing beyond the base fields; the guard text lives in a decorator, not a
			// shape field.
			base.InitializeShapeFields(shapeFields);
		}		

		/// <summary>
		/// InitializeDecorators method.
		/// </summary>
		/// <param name="decorators">List of Decorators to populate.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Required method parameters.")]
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// The field name "Guard" is the key FindFlowConnectorDecorator and other code would
			// look up, so renaming it breaks those lookups.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Guard");
			// The default guard text comes from the domain model's resources rather than a
			// literal, so it can be localized.
			textField0.DefaultText = global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("FlowConnectorGuardDefaultText");
			// Focusable makes the guard label the in-place editing target when the link is
			// selected.
			textField0.DefaultFocusable = true;
			// Auto-size lets the label grow with its text; the minimum of one line and one
			// character keeps an empty guard selectable instead of collapsing to nothing.
			textField0.DefaultAutoSize = true;
			textField0.AnchoringBehavior.MinimumHeightInLines = 1;
			textField0.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// The label is marked invisible to accessibility clients, so screen readers do not
			// announce it as a separate element.
			textField0.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Anchored at the source end, above the line, with no extra offset, so the guard
			// appears near where the transition leaves its source.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(textField0, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator0);
		}		

		#endregion
		#endregion
	}
	#endregion
	#endregion
}
namespace dorbevo.Modelling.ActivityDiagram
{
	#region ObjectFlowConnector class.
	#region ObjectFlowConnector domain class declaration.
	/// <summary>
	/// Domain class ObjectFlowConnector.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("0073ce29-cb0b-4033-82f0-e051a143df38")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.ObjectFlowConnector.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.ObjectFlowConnector.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class ObjectFlowConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id.
		/// <summary>
		/// ObjectFlowConnector domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x0073ce29, 0xcb0b, 0x4033, 0x82, 0xf0, 0xe0, 0x51, 0xa1, 0x43, 0xdf, 0x38);

		/// <summary>
		/// ObjectFlowConnector domain class constructor.
		/// </summary>
		/// <param name="store">Store where new element is to be added.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once element has been created and added to store. List can be empty.</param>
		public ObjectFlowConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartition, propertyAssignments)
		{
		}

		/// <summary>
		/// ObjectFlowConnector domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be added.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once element has been created and added to store. List can be empty.</param>
		public ObjectFlowConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Methods.
		#region Style and Resource configuration.
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet = null;
		/// <summary>
		/// The shared StyleSet for this class.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet 
		{
			get
			{
				// Cached once per class; the dashed pen applies to all object-flow links.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields = null;
		/// <summary>
		/// List of ShapeFields shown in ObjectFlowConnector shape.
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

		private static global::System.EventHandler decoratorsInitialized;

		/// <summary>
		/// An event that is raised after the Decorators collection is initialized.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1070:DoNotExposeGenericLists")] // Under "Microsoft.Design", "CA1070 : Microsoft.Design : Do not expose generic list type 'IList<T>' in the signature of event decoratorsInitialized when possible.")]
		public static event global::System.EventHandler DecoratorsInitialized
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				decoratorsInitialized += value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				decoratorsInitialized -= value;
			}
		}

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		/// <summary>
		/// List of Decorators shown in ObjectFlowConnector shape.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")] // Under "Microsoft.Design", "CA1002 : Microsoft.Design : Do not expose generic list members of type 'IList<T>' in 'ObjectFlowConnector.Decorators'. 'ObjectFlowConnector.Decorators' contains parameter 'decorators' with generic type 'IList<T>'.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")] // Under "Microsoft.Design", "CA1006 : Microsoft.Design : In method 'ObjectFlowConnector.Decorators', parameter 'decorators' is a nested generic type that is not currently supported.")]
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// Same one-time, class-wide build as the other connectors. The event is raised
					// only on the call that creates the list.
					decorators = base.CreateDecorators();
					// Raise the event now that the collection is initialized.
					if (decoratorsInitialized != null)
					{
						decoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Returns the Decorator specified.
		/// </summary>
		/// <param name="decoratorName">The name of the decorator.</param>
		/// <returns>Decorator.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindObjectFlowConnectorDecorator(string decoratorName)
		{
			// Null until the shared list exists. This connector adds no named decorators of its
			// own, so a match can only come from the base set.
			if (decorators == null) return null;
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}

		/// <summary>
		/// InitializeResources method.
		/// </summary>
		/// <param name="classStyleSet">Style set to associate with the shape's default resources.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// Only the dash style is set and no colour, so object-flow lines keep the base colour
			// from the default style set. Only the line pen is overridden; decorator pens and
			// brushes are left at their defaults.
			penSettings0.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dash;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, penSettings0);
		}

		/// <summary>
		/// InitializeInstanceResources method.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// Same arrow setup as the control-flow connector: no source decorator, empty arrow at
			// the target.
			this.SetDecorators(null, global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorEmptyArrow, false);
		}		

		#endregion
		#endregion
	}
	#endregion
	#endregion
}
namespace dorbevo.Modelling.ActivityDiagram
{
	#region TaskSort enumeration.
	#region TaskSort enumeration declaration.
	/// <summary>
	/// Enumeration TaskSort.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public enum TaskSort
	{
		/// <summary>
		/// Regular enumeration value.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.TaskSort/Regular.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		Regular = 0,
		/// <summary>
		/// SuperTask enumeration value.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.TaskSort/SuperTask.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		SuperTask = 1,
	}
	#endregion
	#endregion
}
namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Bounds rule for synchronization bars: whatever size the user drags to, one dimension is
	/// forced thin, so the bar is always a horizontal or vertical line whose long side follows the
	/// drag.
	/// </summary>
	public class SyncBarBoundsRule : global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsRules
	{
		#region Methods.
		/// <summary>
		/// Overrides GetCompliantBounds.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.RectangleD GetCompliantBounds(global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape, global::Microsoft.VisualStudio.Modeling.Diagrams.RectangleD proposedBounds)
		{
			// Snaps the bar to a fixed thickness of 0.1 on its shorter side, so a proposed 2.0 x
			// 0.5 becomes 2.0 x 0.1 and a proposed 0.3 x 1.5 becomes 0.1 x 1.5; the location is
			// kept, so the bar shrinks toward its top-left corner.
			double Thin = 0.1;
			// A taller-than-wide proposal makes a vertical bar. A square proposal, including zero
			// by zero, falls to the else branch and becomes a horizontal bar, so equal sides
			// always give a horizontal bar.
			if (proposedBounds.Height > proposedBounds.Width)
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.RectangleD(proposedBounds.Location, new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(Thin, proposedBounds.Height));
			else
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.RectangleD(proposedBounds.Location, new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(proposedBounds.Width, Thin));
		}
		#endregion
	}
}
