using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// State element of a state diagram, optionally holding entry and exit actions and nested flow elements.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("5b970c1d-5842-41c8-83bd-edba4fc40afe")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.State.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.State.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public class State : FlowElement
	{
		#region Domain ids

		public static readonly global::System.Guid DomainClassId = new global::System.Guid("5b970c1d-5842-41c8-83bd-edba4fc40afe");
		public static readonly global::System.Guid SortDomainPropertyId = new global::System.Guid("33da6505-e9aa-48f4-b1a8-d871bfe747a8");
		public static readonly global::System.Guid EntryActionDomainPropertyId = new global::System.Guid("aabb1e7e-3eab-4337-bae3-98168187d5d9");
		public static readonly global::System.Guid ExitActionDomainPropertyId = new global::System.Guid("d91459a3-c0eb-4ab4-addf-6ed9e79d1527");
		public static readonly global::System.Guid HasEntryActionDomainPropertyId = new global::System.Guid("b5a0b6ad-1cdc-404b-a4b0-b4ffdf63fbd2");
		public static readonly global::System.Guid HasExitActionDomainPropertyId = new global::System.Guid("86db2261-77d0-4982-98ff-0839bb0779d7");
		public static readonly global::System.Guid EntryActionLabelDomainPropertyId = new global::System.Guid("85014db8-01d2-4eaf-868e-75e742207a37");
		public static readonly global::System.Guid ExitActionLabelDomainPropertyId = new global::System.Guid("6a569a12-eeae-4ad7-90ee-bba7ce903004");

		#endregion

		private TaskSort sortPropertyStorage;
		private string entryActionPropertyStorage = string.Empty;
		private string exitActionPropertyStorage = string.Empty;

		#region Constructors

		/// <summary>
		/// Initializes a new element in the given <see cref="Store"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> for element.</param>
		/// <param name="propertyAssignments">A list of domain property id/value pairs to
		/// set once the element is created.
		/// Because this list must be specified at the time the element is created, any
		/// events or rules that fire when the element is created will see these properties set.
		/// This makes it possible for rules to execute differently depending on the
		/// property values, and it makes it possible to avoid having more than one rule
		/// execute when an element is created.</param>
		public State(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="State"/> in the given <see cref="Partition"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where element will be created.</param>
		/// <param name="propertyAssignments">A list of domain property id/value pairs to
		/// set once the element is created.
		/// Because this list must be specified at the time the element is created, any
		/// events or rules that fire when the element is created will see these properties set.
		/// This makes it possible for rules to execute differently depending on the
		/// property values, and it makes it possible to avoid having more than one rule
		/// execute when an element is created.</param>
		public State(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		/// <summary>
		/// Kind of the state.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.State/Sort.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.State/Sort.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("33da6505-e9aa-48f4-b1a8-d871bfe747a8")]
		[System.ComponentModel.DefaultValue(TaskSort.Regular)]
		public TaskSort Sort
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.sortPropertyStorage;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler so the store can raise change events and record
				// the change; writing the field directly would bypass both.
				SortPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Action performed when the state is entered.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.State/EntryAction.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.State/EntryAction.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("aabb1e7e-3eab-4337-bae3-98168187d5d9")]
		[System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string EntryAction
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.entryActionPropertyStorage;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				EntryActionPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Action performed when the state is left.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.State/ExitAction.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.State/ExitAction.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("d91459a3-c0eb-4ab4-addf-6ed9e79d1527")]
		[System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ExitAction
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.exitActionPropertyStorage;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				ExitActionPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Calculated: true if an entry action is set.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.State/HasEntryAction.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.State/HasEntryAction.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainProperty(Kind = global::Microsoft.VisualStudio.Modeling.DomainPropertyKind.Calculated)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("b5a0b6ad-1cdc-404b-a4b0-b4ffdf63fbd2")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public bool HasEntryAction
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Computed on every read from the current EntryAction; nothing is cached.
				return HasEntryActionPropertyHandler.Instance.GetValue(this);
			}
		}

		/// <summary>
		/// Calculated: true if an exit action is set.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.State/HasExitAction.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.State/HasExitAction.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainProperty(Kind = global::Microsoft.VisualStudio.Modeling.DomainPropertyKind.Calculated)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("86db2261-77d0-4982-98ff-0839bb0779d7")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public bool HasExitAction
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return HasExitActionPropertyHandler.Instance.GetValue(this);
			}
		}

		/// <summary>
		/// Label of the entry action, including the 'entry/' prefix.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.State/EntryActionLabel.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.State/EntryActionLabel.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainProperty(Kind = global::Microsoft.VisualStudio.Modeling.DomainPropertyKind.CustomStorage)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("85014db8-01d2-4eaf-868e-75e742207a37")]
		[System.ComponentModel.Browsable(false)]
		public string EntryActionLabel
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Composed from EntryAction on each read; setting it splits off the "entry/"
				// prefix and writes EntryAction.
				return EntryActionLabelPropertyHandler.Instance.GetValue(this);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				EntryActionLabelPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Label of the exit action, including the 'exit/' prefix.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.State/ExitActionLabel.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.State/ExitActionLabel.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainProperty(Kind = global::Microsoft.VisualStudio.Modeling.DomainPropertyKind.CustomStorage)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("6a569a12-eeae-4ad7-90ee-bba7ce903004")]
		[System.ComponentModel.Browsable(false)]
		public string ExitActionLabel
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return ExitActionLabelPropertyHandler.Instance.GetValue(this);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				ExitActionLabelPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Flow elements nested inside this State.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<FlowElement> Children
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A fresh view over the StateContainsFlowElements links on every call; adding to
				// or removing from it changes the links in the store.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<FlowElement>(this, StateContainsFlowElements.StateDomainRoleId);
			}
		}

		/// <summary>
		/// Calculated property:  true if any data fields representing the entry action are different than their default values, false otherwise.
		/// </summary>
		/// <returns></returns>
		public bool GetHasEntryActionValue()
		{
			// Whitespace alone counts as no action: "  " gives false, " x " gives true. A null
			// EntryAction would throw here; the field starts as an empty string.
			return this.EntryAction.Trim() != "";
		}

		/// <summary>
		/// The complete label to be displayed in the entry action tag
		/// This label includes the prefix 'entry/'
		/// </summary>
		/// <returns></returns>
		public string GetEntryActionLabelValue()
		{
			// Always prefixed, even when the action is empty, so an empty action yields the label
			// "entry/".
			return "entry/" + this.EntryAction;
		}

		/// <summary>
		/// Calculated property handler:  set property members of EntryAction
		/// based on the value of EntryActionLabel
		/// </summary>
		/// <param name="newValue"></param>
		public void SetEntryActionLabelValue(string newValue)
		{
			// The prefix test ignores case, so "Entry/x" and "ENTRY/x" both lose their first six
			// characters; only the prefix is stripped, the rest keeps its case and spacing.
			// Example: "entry/open door" stores "open door", while "open door" without a prefix is
			// stored as typed. A null value throws here before anything is set.
			if (newValue.ToLower().StartsWith("entry/"))
			{
				this.EntryAction = newValue.Substring("entry/".Length);
			}
			else
			{
				this.EntryAction = newValue;
			}
			// HasEntryAction and EntryActionLabel are derived, so the store is told they changed;
			// without this the entry tag on the diagram would keep its old text and visibility.
			this.GetDomainClass().FindDomainProperty("HasEntryAction", true).NotifyValueChange(this);
			this.GetDomainClass().FindDomainProperty("EntryActionLabel", true).NotifyValueChange(this);
		}
		/// <summary>
		/// Calculated property:  true if any data fields representing the exit action are different than their default values, false otherwise.
		/// </summary>
		/// <returns></returns>
		public bool GetHasExitActionValue()
		{
			// Whitespace alone counts as no action, matching the entry rule.
			return this.ExitAction.Trim() != "";
		}
		/// <summary>
		/// The complete label to be displayed in the exit action tag
		/// This label includes the prefix 'exit/'
		/// </summary>
		/// <returns></returns>
		public string GetExitActionLabelValue()
		{
			// Always prefixed, so an empty exit action yields the label "exit/".
			return "exit/" + this.ExitAction;
		}

		/// <summary>
		/// Calculated property handler:  set property members of ExitAction
		/// based on the value of ExitActionLabel
		/// </summary>
		/// <param name="newValue"></param>
		public void SetExitActionLabelValue(string newValue)
		{
			// Same rule as the entry label: the "exit/" prefix is matched without regard to case
			// and removed once, so "EXIT/close" stores "close". A null value throws before
			// anything changes.
			if (newValue.ToLower().StartsWith("exit/"))
			{
				this.ExitAction = newValue.Substring("exit/".Length);
			}
			else
			{
				this.ExitAction = newValue;
			}
			this.GetDomainClass().FindDomainProperty("HasExitAction", true).NotifyValueChange(this);
			this.GetDomainClass().FindDomainProperty("ExitActionLabel", true).NotifyValueChange(this);
		}

		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new ArgumentNullException("elementGroupPrototype");
			}

			// See if an element is being dropped onto us
			// that can be added to our collection
			if (rootElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// Any FlowElement subtype may be dropped onto a state, including another State;
				// other kinds fall back to the default rules.
				if (classInfo.IsDerivedFrom(FlowElement.DomainClassId))
				{
					return true;
				}

			}
			// Otherwise, allow anything to merge that is allowed by by default
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}

			// Add FlowElements to the StateGraph
			FlowElement flowElement = sourceElement as FlowElement;
			if (flowElement != null)
			{
				StateGraph stateGraph = this.StateGraph;
				if (stateGraph == null)
				{
					// A state outside any StateGraph cannot accept a nested element, because the
					// element must also belong to the graph.
					throw new InvalidOperationException("Null encountered while traversing path 'StateGraphHasFlowElements.StateGraph/!StateGraph/.FlowElements'.");
				}
				// The element joins the diagram's FlowElements and also this state's Children, so
				// it is linked twice; removal must undo both links.
				stateGraph.FlowElements.Add(flowElement);
				this.Children.Add(flowElement);
			}
			else
			{
				base.MergeRelate(sourceElement, elementGroup);
			}
		}

		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}

			// Remove the FlowElement from the link to the StateGraph
			FlowElement flowElement = sourceElement as FlowElement;
			if (flowElement != null)
			{
				StateGraph stateGraph = this.StateGraph;
				if (stateGraph == null)
				{
					// Removal needs the same graph that the merge added the element to, so a state
					// with no graph cannot disconnect a nested element.
					throw new InvalidOperationException("Null encountered while traversing path 'StateGraphHasFlowElements.StateGraph/!StateGraph/.FlowElements'.");
				}
				// Only the links between this graph and this element are deleted, never the
				// element itself; the role ids mark both ends so neither side is removed along
				// with its link.
				foreach (ElementLink currentLink in StateGraphHasFlowElements.GetLinks(stateGraph, flowElement))
				{
					currentLink.Delete(new Guid[] { StateGraphHasFlowElements.StateGraphDomainRoleId, StateGraphHasFlowElements.FlowElementDomainRoleId });
				}
				// Detaches the element from this state as well; links to any other state are left
				// in place.
				foreach (ElementLink currentLink in StateContainsFlowElements.GetLinks(this, flowElement))
				{
					currentLink.Delete(new Guid[] { StateContainsFlowElements.StateDomainRoleId, StateContainsFlowElements.FlowElementDomainRoleId });
				}
			}
			else
			{
				base.MergeDisconnect(sourceElement);
			}
		}

		#region Property handlers

		internal sealed class SortPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<State, TaskSort>
		{
			public static readonly SortPropertyHandler Instance = new SortPropertyHandler();

			private SortPropertyHandler()
			{
			}

			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return State.SortDomainPropertyId;
				}
			}

			protected override void OnValueChanged(State element, TaskSort oldValue, TaskSort newValue)
			{
				base.OnValueChanged(element, oldValue, newValue);
			}

			public sealed override TaskSort GetValue(State element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.sortPropertyStorage;
			}

			public sealed override void SetValue(State element, TaskSort newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				TaskSort oldValue = GetValue(element);
				// ValueChanging and ValueChanged are only raised when the kind actually changes,
				// so assigning the same value produces no events.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.sortPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		internal sealed class EntryActionPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<State, string>
		{
			public static readonly EntryActionPropertyHandler Instance = new EntryActionPropertyHandler();

			private EntryActionPropertyHandler()
			{
			}

			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return State.EntryActionDomainPropertyId;
				}
			}

			public sealed override string GetValue(State element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.entryActionPropertyStorage;
			}

			public sealed override void SetValue(State element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// String comparison by value: assigning equal text raises no change events and
				// does not refresh the derived label or flag.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.entryActionPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			protected override void OnValueChanged(State element, string oldValue, string newValue)
			{
				base.OnValueChanged(element, oldValue, newValue);
				// Every EntryAction change, from the label editor or from the property grid, must
				// refresh both derived properties, since neither keeps a stored value of its own.
				element.GetDomainClass().FindDomainProperty("EntryActionLabel", true).NotifyValueChange(element);
				element.GetDomainClass().FindDomainProperty("HasEntryAction", true).NotifyValueChange(element);
			}
		}

		internal sealed class ExitActionPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<State, string>
		{
			public static readonly ExitActionPropertyHandler Instance = new ExitActionPropertyHandler();

			private ExitActionPropertyHandler()
			{
			}

			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return State.ExitActionDomainPropertyId;
				}
			}

			public sealed override string GetValue(State element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.exitActionPropertyStorage;
			}

			public sealed override void SetValue(State element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.exitActionPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			protected override void OnValueChanged(State element, string oldValue, string newValue)
			{
				base.OnValueChanged(element, oldValue, newValue);
				// Keeps ExitActionLabel and HasExitAction in step with every ExitAction change,
				// whatever path set it.
				element.GetDomainClass().FindDomainProperty("ExitActionLabel", true).NotifyValueChange(element);
				element.GetDomainClass().FindDomainProperty("HasExitAction", true).NotifyValueChange(element);
			}
		}

		internal sealed class HasEntryActionPropertyHandler : global::Microsoft.VisualStudio.Modeling.CalculatedPropertyValueHandler<State, bool>
		{
			public static readonly HasEntryActionPropertyHandler Instance = new HasEntryActionPropertyHandler();

			private HasEntryActionPropertyHandler()
			{
			}

			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return State.HasEntryActionDomainPropertyId;
				}
			}

			public sealed override bool GetValue(State element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.GetHasEntryActionValue();
			}
		}

		internal sealed class HasExitActionPropertyHandler : global::Microsoft.VisualStudio.Modeling.CalculatedPropertyValueHandler<State, bool>
		{
			public static readonly HasExitActionPropertyHandler Instance = new HasExitActionPropertyHandler();

			private HasExitActionPropertyHandler()
			{
			}

			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return State.HasExitActionDomainPropertyId;
				}
			}

			public sealed override bool GetValue(State element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.GetHasExitActionValue();
			}
		}

		internal sealed class EntryActionLabelPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<State, string>
		{
			public static readonly EntryActionLabelPropertyHandler Instance = new EntryActionLabelPropertyHandler();

			private EntryActionLabelPropertyHandler()
			{
			}

			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return State.EntryActionLabelDomainPropertyId;
				}
			}

			public sealed override string GetValue(State element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.GetEntryActionLabelValue();
			}

			public sealed override void SetValue(State element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				// The comparison is against the composed label, so setting the label to exactly
				// its current text does nothing; setting "door" when EntryAction is "door" still
				// goes through, since the current label is "entry/door".
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.SetEntryActionLabelValue(newValue);
					// The new value is read back rather than passed through, because the setter
					// strips the prefix: setting "door" stores EntryAction "door" and the label
					// then reads "entry/door", which is what listeners must see.
					ValueChanged(element, oldValue, GetValue(element));
				}
			}
		}

		internal sealed class ExitActionLabelPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<State, string>
		{
			public static readonly ExitActionLabelPropertyHandler Instance = new ExitActionLabelPropertyHandler();

			private ExitActionLabelPropertyHandler()
			{
			}

			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return State.ExitActionLabelDomainPropertyId;
				}
			}

			public sealed override string GetValue(State element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.GetExitActionLabelValue();
			}

			public sealed override void SetValue(State element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.SetExitActionLabelValue(newValue);
					// Read back after the prefix is stripped, so listeners see the label as
					// composed from the stored ExitAction, not the raw text that was typed.
					ValueChanged(element, oldValue, GetValue(element));
				}
			}
		}

		#endregion
	}
}
