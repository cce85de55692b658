/*
 * Defines the state-diagram surface. It chooses the shape class for each model element and
 * connects each link shape to the node shapes of its two ends. It also binds decorator text and
 * visibility to domain properties and puts the mouse into connection mode when a connector tool is
 * selected. New shapes come from CreateChildShape, after which OnChildConfiguring attaches each
 * link shape to the node shapes found on this same diagram. Decorator binding depends on order:
 * InitializeShapeFields subscribes three decorator maps to the shapes' static
 * DecoratorsInitialized events, and each event fires only once, when its shape class first builds
 * its decorator list. The two connect actions are created lazily, cached in fields and disposed
 * with the diagram.
 */
#pragma warning disable 1591

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// DomainClass StateDiagram.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("167942f1-5e7c-4545-bc7c-a4712afa1d9a")]
    [global::System.CLSCompliant(true)]
    [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateDiagram.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.StateDiagram.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	public class StateDiagram : global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram
	{
		#region Constructor, domain class Id

		/// <summary>
		/// StateDiagram domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x167942f1, 0x5e7c, 0x4545, 0xbc, 0x7c, 0xa4, 0x71, 0x2a, 0xfa, 0x1d, 0x9a);

		/// <summary>
		/// StateDiagram Constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values.</param>
		public StateDiagram(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// StateDiagram Constructor.
		/// </summary>
		/// <param name="partition">Partition where the instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values.</param>
		public StateDiagram(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion
		#region StyleSets

		/// <summary>
		/// Shared by every StateDiagram instance and built on the first read of ClassStyleSet.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Initializes resources for this instance.
		/// </summary>
		/// <param name="classStyleSet">StyleSet for the class.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// After the base resources are set up, a handler is registered for property changes on
			// the State domain class in this store, so it is called for State elements generally,
			// not only for those shown on this diagram.
			base.InitializeResources(classStyleSet);
			// Register an event for changes on State objects
			Store.EventManagerDirectory.ElementPropertyChanged.Add(
						Store.DomainDataDirectory.FindDomainClass(typeof(State)),
						new global::System.EventHandler<global::Microsoft.VisualStudio.Modeling.ElementPropertyChangedEventArgs>(this.StateChangeHandler));
		}

        private void StateChangeHandler(object sender, global::Microsoft.VisualStudio.Modeling.ElementPropertyChangedEventArgs e)
        {
            State changedElement = e.ModelElement as State;
            
            // Returns at once for changes on anything that is not a State and for any property
            // other than the name.
            if (changedElement == null || e.DomainProperty.Id != NamedElement.NameDomainPropertyId)
            {
                return;
            }
        }

		/// <summary>
		/// Get the StyleSet for this shape
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (StateDiagram.classStyleSet == null)
				{
					StateDiagram.classStyleSet = this.CreateClassStyleSet();
				}
				return StateDiagram.classStyleSet;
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
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		#endregion
		#region Toolbox filter attributes
		/// <summary>
		/// A Require filter: this diagram accepts only toolbox items that carry
		/// ToolboxFilterString, and items without it are not offered here.
		/// </summary>
		private static global::System.ComponentModel.ToolboxItemFilterAttribute[] toolboxFilters = new global::System.ComponentModel.ToolboxItemFilterAttribute[]
		{
			new global::System.ComponentModel.ToolboxItemFilterAttribute(StateDiagramsToolboxHelperBase.ToolboxFilterString, global::System.ComponentModel.ToolboxItemFilterType.Require),
		};
		#endregion
		/// <summary>
		/// Accepted ToolboxItemFilterAttribute list for this element.
		/// </summary>
		public override global::System.Collections.ICollection TargetToolboxItemFilterAttributes
		{
			get
			{
				return StateDiagram.toolboxFilters;
			}
		}

		/// <summary>
		/// ShouldAutoPlaceChildShapes method.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes
		{
			get
			{
				// Lets the diagram place new child shapes automatically.
				return true;
			}
		}

		/// <summary>
		/// ShouldAddShapeForElement method.
		/// </summary>
		/// <param name="element">Element to add shape.</param>
		/// <returns>true if a shape will be added for the element.</returns>

        protected override bool ShouldAddShapeForElement(global::Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            // Every element that reaches this check gets a shape; which kind of shape it gets is
            // decided only in CreateChildShape.
            return true;
        }


		/// <summary>
		/// OnChildConfiguring method.
		/// </summary>
		/// <param name="child">ShapeElement that is configuring.</param>
		/// <param name="createdDuringViewFixup">true if elements were created during view fixup.</param>

		protected override void OnChildConfiguring(global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement child, bool createdDuringViewFixup)
		{
			// Node shapes are handled by the base; only link shapes need their two ends attached
			// here.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector = child as global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape;
			if (connector == null)
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
				return;
			}

			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape source;
			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape target;
			// Both ends are looked up on this diagram; if an end's element has no node shape here,
			// that end is null when passed to Connect.
			GetSourceAndTargetForConnector(connector, out source, out target);
			connector.Connect(source, target);
		}


		internal void GetSourceAndTargetForConnector(global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector, out global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape sourceShape, out global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape targetShape)
		{
			// Both outputs start null, so the check below is always true and both ends are taken
			// from GetEndShapesForConnector.
			sourceShape = null;
			targetShape = null;


			if (sourceShape == null || targetShape == null)
			{
				// Difficult Case - only one view open
				global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] endShapes = GetEndShapesForConnector(connector);
				if (sourceShape == null)
					sourceShape = endShapes[0];
				if (targetShape == null)
					targetShape = endShapes[1];
			}

		}

        private global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] GetEndShapesForConnector(global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector)
		{
			// Only a connector whose model element is an ElementLink with exactly two linked
			// elements can be resolved; in every other case both entries of the result stay null.
			global::Microsoft.VisualStudio.Modeling.ElementLink link = connector.ModelElement as global::Microsoft.VisualStudio.Modeling.ElementLink;
			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape from = null;
			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape to = null;

			if (link != null)
			{
				global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.ModelElement> connectedElements = link.LinkedElements;
				if (connectedElements.Count == 2)
				{
					// An element may be shown on several diagrams, so each end takes the first
					// NodeShape among its presentations whose Diagram equals this one. For
					// example, for a flow from state A to state B, with A shown here and on
					// another diagram, from becomes A's shape on this diagram.
					global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram shapeParentDiagram = this.Diagram;
					foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement pe in
						global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(connectedElements[0]))
					{
						global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape fromCandidate = pe as global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape;
						if (fromCandidate != null && fromCandidate.Diagram == shapeParentDiagram)
						{
							from = fromCandidate;
							break;
						}
					}
					foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement pe in
						global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(connectedElements[1]))
					{
						global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape toCandidate = pe as global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape;
						if (toCandidate != null && toCandidate.Diagram == shapeParentDiagram)
						{
							to = toCandidate;
							break;
						}
					}
				}
			}
			// Index 0 holds the shape of the first linked element, which
			// GetSourceAndTargetForConnector uses as the source, and index 1 the second, used as
			// the target; either may be null.
			return new global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[2] { from, to };
		}

		/// <summary>
		/// Create a shape for the corresponding element
		/// </summary>
		/// <param name="element">ModelElement</param>
		/// <returns></returns>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement CreateChildShape(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
						
			// Test first for the concrete class for performance reasons.
			if (element is Synchronization)
			{
				SyncBarShape syncBarShape = new SyncBarShape(Partition,
					new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[]{
						});
       			if (syncBarShape != null)
				{
					// Each node shape starts at its own DefaultSize; the connectors below get no
					// size, since their geometry comes from their two ends.
					syncBarShape.Size = syncBarShape.DefaultSize;
				}
				return syncBarShape;
			}
			if (element is EndPoint)
			{
				EndShape endShape = new EndShape(Partition,
					new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[]{
						});
       			if (endShape != null)
				{
					endShape.Size = endShape.DefaultSize;
				}
				return endShape;
			}
			if (element is StartPoint)
			{
				StartShape startShape = new StartShape(Partition,
					new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[]{
						});
       			if (startShape != null)
				{
					startShape.Size = startShape.DefaultSize;
				}
				return startShape;
			}
			if (element is ConditionState)
			{
				ConditionStateShape ConditionStateShape = new ConditionStateShape(Partition,
					new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[]{
						});
       			if (ConditionStateShape != null)
				{
					ConditionStateShape.Size = ConditionStateShape.DefaultSize;
				}
				return ConditionStateShape;
			}
			// The tests run in order and the first match wins, so an element that is both a
			// ConditionState and a State gets a ConditionStateShape, because that test comes
			// first.
			if (element is State)
			{
				StateShape stateShape = new StateShape(Partition,
					new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[]{
						});
				if (stateShape != null)
				{
					stateShape.Size = stateShape.DefaultSize;
				}
				return stateShape;
			}
			if (element is Comment)
			{
				CommentBoxShape commentBoxShape = new CommentBoxShape(Partition,
					new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[]{
						});
       			if (commentBoxShape != null)
				{
					commentBoxShape.Size = commentBoxShape.DefaultSize;
				}
				return commentBoxShape;
			}
			if (element is Flow)
			{
				// Link elements get connector shapes; their ends are attached later, in
				// OnChildConfiguring.
				FlowConnector FlowConnector = new FlowConnector(Partition,
			 		new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[]{
			 			});
	  			return FlowConnector;
			}
			if (element is CommentReferencesSubjects)
			{
				CommentConnector CommentConnector = new CommentConnector(Partition,
			 		new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[]{
			 			});
	  			return CommentConnector;
			}

			// Elements that match none of the tests above fall back to the base implementation.
			return base.CreateChildShape(element);
		}


		#region InitializeShapeFields methods

		/// <summary>
		/// InitializeShapeFields method.
		/// </summary>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// The base fields come first, then the three decorator maps are subscribed to the
			// static DecoratorsInitialized events. Each of those events fires only when its shape
			// class first builds its shared decorator list, so a map subscribed after that point
			// never runs.
			base.InitializeShapeFields(shapeFields);
			// Connect up display-update events for DecoratorsInitialized
							global::dorbevo.Modelling.StateDiagrams.CommentBoxShapeBase.DecoratorsInitialized += new global::System.EventHandler(CommentBoxShapeDecoratorMap.OnDecoratorsInitialized);
							global::dorbevo.Modelling.StateDiagrams.StateShape.DecoratorsInitialized += new global::System.EventHandler(StateShapeDecoratorMap.OnDecoratorsInitialized);
							global::dorbevo.Modelling.StateDiagrams.FlowConnectorBase.DecoratorsInitialized += new global::System.EventHandler(FlowConnectorDecoratorMap.OnDecoratorsInitialized);
		}
		#endregion
		#region DecoratorsInitialized Handlers
				internal static class CommentBoxShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, global::System.EventArgs e)
			{						
				// The sender is the shape whose Decorators read built the shared list; the cast
				// throws if the event is raised with any other kind of sender.
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = (global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)sender;
				global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo associatedPropertyInfo;
				associatedPropertyInfo = new global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(Comment.TextDomainPropertyId);
				// Binds the text of the decorator named "Comment" to the Comment element's Text
				// property; the lookup is by name, so this name must match the one used when the
				// comment shape builds its decorators.
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(shape.Decorators, "Comment").AssociateValueWith(shape.Store, associatedPropertyInfo);
			}
		}
		internal static class StateShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, global::System.EventArgs e)
			{						
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = (global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)sender;
				global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo associatedPropertyInfo;
				associatedPropertyInfo = new global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(State.EntryActionLabelDomainPropertyId);
				// The entry-action and exit-action decorators each get two bindings: their text
				// from the matching label property, and their visibility from the matching Has
				// flag.
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(shape.Decorators, "EntryAction").AssociateValueWith(shape.Store, associatedPropertyInfo);
				associatedPropertyInfo = new global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(State.HasEntryActionDomainPropertyId);
				// The decorator is shown only while the flag's value equals "True", so when
				// HasEntryAction is false the entry-action text is hidden.
				associatedPropertyInfo.FilteringValues.Add("True");
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(shape.Decorators, "EntryAction").AssociateVisibilityWith(shape.Store, associatedPropertyInfo);
				associatedPropertyInfo = new global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(State.ExitActionLabelDomainPropertyId);
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(shape.Decorators, "ExitAction").AssociateValueWith(shape.Store, associatedPropertyInfo);
				associatedPropertyInfo = new global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(State.HasExitActionDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add("True");
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(shape.Decorators, "ExitAction").AssociateVisibilityWith(shape.Store, associatedPropertyInfo);
				associatedPropertyInfo = new global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(NamedElement.NameDomainPropertyId);
				// The decorator named "Name" shows the Name property of the element behind the
				// shape.
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, associatedPropertyInfo);
			}
		}
		internal static class FlowConnectorDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, global::System.EventArgs e)
			{						
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = (global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)sender;
				global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo associatedPropertyInfo;
				associatedPropertyInfo = new global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(Flow.EventGuardEffectLabelDomainPropertyId);
				// Binds the label built in FlowConnectorBase.InitializeDecorators to the flow's
				// EventGuardEffectLabel property; the two name strings must match.
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(shape.Decorators, "EventGuardEffectLabel").AssociateValueWith(shape.Store, associatedPropertyInfo);
			}
		}
		#endregion

		/// <summary>
		/// Gets the default grid size for this diagram.
		/// </summary>
		public override double DefaultGridSize
		{
			get
			{
				// Grid spacing in diagram units; the small value gives a fine grid.
				return 0.01;
			}
		}


		/// <summary>
		/// ViewMouseEnter event.
		/// </summary>
		/// <param name="pointArgs">DiagramPointEventArgs</param>
		public override void OnViewMouseEnter(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null)
			{
				throw new global::System.ArgumentNullException("pointArgs");
			}
			// Without an active view there is no toolbox selection to check, so the mouse action
			// is left as it is.
			global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramView dv = this.ActiveDiagramView;
			if (dv != null)
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.MouseAction activeMouseAction = null;
				// The flow tool is tested before the comment tool, so a toolbox item that supports
				// both filter strings starts a flow connection.
				if (dv.SelectedToolboxItemSupportsFilterString(StateDiagramsToolboxHelperBase.FlowFilterString))  
				{
					if (flowConnectAction == null)
					{
						// Created once and cached, and the deactivation handler is attached only
						// at creation, so later mouse entries reuse the action without adding the
						// handler again.
						flowConnectAction = new FlowConnectAction(this);
						flowConnectAction.MouseActionDeactivated += new global::Microsoft.VisualStudio.Modeling.Diagrams.MouseAction.MouseActionDeactivatedEventHandler(this.OnConnectActionDeactivated);
					}
					activeMouseAction = flowConnectAction;
				}
				else if (dv.SelectedToolboxItemSupportsFilterString(StateDiagramsToolboxHelperBase.CommentSubjectsFilterString))  
				{
					if (commentSubjectsConnectAction == null)
					{
						commentSubjectsConnectAction = new CommentSubjectsConnectAction(this);
						commentSubjectsConnectAction.MouseActionDeactivated += new global::Microsoft.VisualStudio.Modeling.Diagrams.MouseAction.MouseActionDeactivatedEventHandler(this.OnConnectActionDeactivated);
					}
					activeMouseAction = commentSubjectsConnectAction;
				}

				else
				{
					// With no connector tool selected, the view's active mouse action is set to
					// null.
					activeMouseAction = null;
				}

				// Use activeMouseAction here
				if (pointArgs.DiagramClientView.ActiveMouseAction != activeMouseAction)
				{
					// Assigned only when it differs, so entering the view again with the same tool
					// keeps the action instance that is already active.
					pointArgs.DiagramClientView.ActiveMouseAction = activeMouseAction;
				}
			}
		}
		private void OnConnectActionDeactivated(object sender, global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramEventArgs e)
		{
			global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramView dv = this.ActiveDiagramView;
			if (dv != null && dv.Toolbox != null)
			{
				// When either connect action ends, the toolbox is told that its selected item has
				// been used.
				dv.Toolbox.SelectedToolboxItemUsed();
			}
		}
		/// <summary>
		/// Dispose method.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The cached actions are disposed and cleared only when disposing is true;
			// base.Dispose sits in finally, so it still runs if disposing an action throws.
			try
			{
				if (disposing)
				{
					if (flowConnectAction != null)
					{
						flowConnectAction.Dispose();
						flowConnectAction = null;
					}
					if (commentSubjectsConnectAction != null)
					{
						commentSubjectsConnectAction.Dispose();
						commentSubjectsConnectAction = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		/// <summary>
		/// Both actions are created on demand in OnViewMouseEnter and released in Dispose.
		/// </summary>
		private FlowConnectAction flowConnectAction;
		private CommentSubjectsConnectAction commentSubjectsConnectAction;
	}
}
#pragma warning restore 1591
