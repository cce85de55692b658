using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using dorbevo.Modelling.StateDiagrams;
using System.Windows.Forms;
using System.Drawing.Design;

namespace dorbevo.Modelling.StateDiagrams
{
    /// <summary>
    /// Domain relationship linking two FlowElements as the source and the target of a transition.
    /// Both roles allow many, so a FlowElement can have any number of incoming and outgoing flows,
    /// including several between the same pair.
    /// </summary>
    [DisplayNameResource("dorbevo.Modelling.StateDiagrams.Flow.DisplayName", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
    [DescriptionResource("dorbevo.Modelling.StateDiagrams.Flow.Description", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
    [CLSCompliant(true)]
    [DomainObjectId("69f16fc9-4419-4490-bd98-50e80f7e15aa")]
    [DomainRelationship()]
	public class Flow : ElementLink
    {
		#region Constructor

        /// <summary>
        /// Flow domain relationship constructor.
        /// </summary>
        public Flow(FlowElement source, FlowElement target) : 
                base(((source != null) ? source.Partition : null), new RoleAssignment[] { new RoleAssignment(FlowFromDomainRoleId, source), new RoleAssignment(FlowToDomainRoleId, target)}, null){
        }

        /// <summary>
        /// Flow domain relationship constructor.
        /// </summary>
        public Flow(Store store, params RoleAssignment[] roleAssignments)
            : 
                base(((store != null) ? store.DefaultPartition : null), roleAssignments, null) {
        }

        /// <summary>
        /// Flow domain relationship constructor.
        /// </summary>
        public Flow(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
            : base(((store != null) ? store.DefaultPartition : null), roleAssignments, propertyAssignments) {
        }

        /// <summary>
        /// Flow domain relationship constructor.
        /// </summary>
        public Flow(Partition partition, params RoleAssignment[] roleAssignments)
            : base(partition, roleAssignments, null) {
        }

        /// <summary>
        /// Flow domain relationship constructor.
        /// </summary>
        public Flow(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
            : base(partition, roleAssignments, propertyAssignments) {
        }
		#endregion
		
        #region FlowFrom domain role

        /// <summary>
        /// A role player of FlowElement type.
        /// </summary>
        [DisplayNameResource("dorbevo.Modelling.StateDiagrams.Flow/FlowFrom.DisplayName", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DescriptionResource("dorbevo.Modelling.StateDiagrams.Flow/FlowFrom.Description", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DomainRole(DomainRoleOrder.Source, PropertyName = "FlowTo", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.Flow/FlowFrom.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
        [DomainObjectId("41e54f64-9f4a-4d76-8192-d8ecda774427")]
        public virtual FlowElement FlowFrom
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // The role player is read from the store by its role id, so a link created without
                // a FlowFrom assignment returns null here.
                return ((FlowElement)(DomainRoleInfo.GetRolePlayer(this, FlowFromDomainRoleId)));
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                DomainRoleInfo.SetRolePlayer(this, FlowFromDomainRoleId, value);
            }
        }

        /// <summary>
        /// Helper method to get FlowFrom.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static LinkedElementCollection<FlowElement> GetFlowFrom(FlowElement element)
        {
            // Note the crossed role id. Opening the collection from the FlowTo role side yields
            // the elements that play FlowFrom, which are the sources of the flows that end at this
            // element.
            return new LinkedElementCollection<FlowElement>(element, Flow.FlowToDomainRoleId);
        }
        #endregion

        #region FlowTo domain role

        /// <summary>
        /// A role player of FlowElement type.
        /// </summary>
        [DisplayNameResource("dorbevo.Modelling.StateDiagrams.Flow/FlowTo.DisplayName", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DescriptionResource("dorbevo.Modelling.StateDiagrams.Flow/FlowTo.Description", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DomainRole(DomainRoleOrder.Target, PropertyName = "FlowFrom", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.Flow/FlowTo.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
        [DomainObjectId("70c432e3-cf12-43e1-8d2e-38c068c72144")]
        public virtual FlowElement FlowTo
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return ((FlowElement)(DomainRoleInfo.GetRolePlayer(this, FlowToDomainRoleId)));
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                DomainRoleInfo.SetRolePlayer(this, FlowToDomainRoleId, value);
            }
        }

        /// <summary>
        /// Helper method to get FlowTo.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static LinkedElementCollection<FlowElement> GetFlowTo(FlowElement element)
        {
            // The elements reached through the FlowFrom role are the targets of the flows that
            // start at this element.
            return new LinkedElementCollection<FlowElement>(element, Flow.FlowFromDomainRoleId);
        }
        #endregion

        #region Guard domain property
		/// <summary>
		/// The field starts empty rather than null, because the derived flags call Trim on it and
		/// the combined label compares it with "".
		/// </summary>
		private System.String guardPropertyStorage = string.Empty;
    [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
		[DescriptionResource("dorbevo.Modelling.StateDiagrams.Flow/Guard.Description", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
    [DisplayNameResource("dorbevo.Modelling.StateDiagrams.Flow/Guard.DisplayName", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DefaultValue("")]
        [DomainObjectId("5f8ce9cd-4e02-4e49-940d-5a477165b738")]
        public string Guard
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {

                return this.guardPropertyStorage;
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                GuardPropertyHandler.Instance.SetValue(this, value);
            }
        }
            /// <summary>
            /// DomainProperty ValueHandler for Guard.
            /// </summary>
            internal sealed class GuardPropertyHandler : DomainPropertyValueHandler<Flow, string>
            {
                /// <summary>
                /// Private constructor for singleton pattern.
                /// </summary>
                private GuardPropertyHandler() : base() { }

                public static readonly GuardPropertyHandler Instance = new GuardPropertyHandler();

                /// <summary>
                /// Gets the Id of the DomainProperty for which this is a handler.
                /// </summary>
                public override Guid DomainPropertyId
                {
                    [System.Diagnostics.DebuggerStepThrough]
                    get
                    {
                        return GuardDomainPropertyId;
                    }
                }

                /// <summary>
                /// Gets the value of the DomainProperty from the implementation storage.
                /// </summary>
                /// <param name="element">Flow instance that is the target of this DomainProperty</param>
                /// <returns>Value of the DomainProperty</returns>
                public override string GetValue(Flow element)
                {
                    if (element == null)
                    {
                        throw new ArgumentNullException("element");
                    }
        
                    return element.guardPropertyStorage;
                }
        
                /// <summary>
                /// Sets the value of the DomainProperty into the implementation storage.
                /// </summary>
                /// <param name="element">Flow instance that is the target of this DomainProperty</param>
                /// <param name="newValue">New value to set the instance property to</param>
                public override void SetValue(Flow element, string newValue)
                {
                    if (element == null)
                    {
                        throw new ArgumentNullException("element");
                    }
        
                    string oldValue = this.GetValue(element);
                    // Unchanged values return early, so no change events or dependent-property
                    // notifications are raised.
                    if (newValue != oldValue)
                    {
                        // ValueChanging must run before the storage is written and ValueChanged
                        // after it, so the store records the old and new values for undo and rules
                        // in the right order.
                        this.ValueChanging(element, oldValue, newValue);
                        // Set the new value of the underlying storage
                        element.guardPropertyStorage = newValue;

                        this.ValueChanged(element, oldValue, newValue);
                    }
                }
            
            /// <summary>
            /// Notifies all code generated property handlers that this DomainProperty value has been changed.
            /// </summary>
            protected override void OnValueChanged(Flow element, string oldValue, string newValue)
            {
                // Guard feeds EventAndGuardLabel, EventGuardEffectLabel and HasEventOrGuard, so
                // each of those must be re-notified here. A property added later that is derived
                // from Guard needs to be added to this list too. FindDomainProperty is called with
                // true, so a renamed property name fails here instead of being silently skipped.
                base.OnValueChanged(element, oldValue, newValue);
                
                // Call OnValueChanged for each handler for dependent properties.
                element.GetDomainClass().FindDomainProperty("EventAndGuardLabel", true).NotifyValueChange(element);
                
                // Call OnValueChanged for each handler for dependent properties.
                element.GetDomainClass().FindDomainProperty("EventGuardEffectLabel", true).NotifyValueChange(element);
                
                // Call OnValueChanged for each handler for dependent properties.
                element.GetDomainClass().FindDomainProperty("HasEventOrGuard", true).NotifyValueChange(element);
            }
            }
        #endregion
#region Effect

		/// <summary>
		/// This must also start empty. Effect has no DefaultValue attribute, so this initializer is
		/// what keeps it non-null for the Trim call in GetHasEffectValue.
		/// </summary>
		private System.String effectPropertyStorage = string.Empty;
		[DescriptionResource("dorbevo.Modelling.StateDiagrams.Flow/Effect.Description", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DisplayNameResource("dorbevo.Modelling.StateDiagrams.Flow/Effect.DisplayName", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
        [DomainObjectId("ce33830a-fc73-4d54-abe4-0dc92d7ffc5c")]
    public string Effect
    {
        [System.Diagnostics.DebuggerStepThrough]
        get
        {

            return this.effectPropertyStorage;
        }
        [System.Diagnostics.DebuggerStepThrough]
        set
        {
            EffectPropertyHandler.Instance.SetValue(this, value);
        }
    }
			/// <summary>
			/// DomainProperty ValueHandler for Effect.
			/// </summary>
			internal sealed class EffectPropertyHandler : DomainPropertyValueHandler<Flow, string>
			{
				/// <summary>
				/// Private constructor for singleton pattern.
				/// </summary>
				private EffectPropertyHandler() : base() { }
		
				public static readonly EffectPropertyHandler Instance = new EffectPropertyHandler();

				/// <summary>
				/// Gets the Id of the DomainProperty for which this is a handler.
				/// </summary>
				public override Guid DomainPropertyId
				{
					[System.Diagnostics.DebuggerStepThrough]
					get
					{
						return EffectDomainPropertyId;
					}
				}

				/// <summary>
				/// Gets the value of the DomainProperty from the implementation storage.
				/// </summary>
				/// <param name="element">Flow instance that is the target of this DomainProperty</param>
				/// <returns>Value of the DomainProperty</returns>
				public override string GetValue(Flow element)
				{
					if (element == null)
					{
						throw new ArgumentNullException("element");
					}
		
					return element.effectPropertyStorage;
				}
		
				/// <summary>
				/// Sets the value of the DomainProperty into the implementation storage.
				/// </summary>
				/// <param name="element">Flow instance that is the target of this DomainProperty</param>
				/// <param name="newValue">New value to set the instance property to</param>
				public override void SetValue(Flow element, string newValue)
				{
					if (element == null)
					{
						throw new ArgumentNullException("element");
					}
		
					string oldValue = this.GetValue(element);
					if (newValue != oldValue)
					{
						this.ValueChanging(element, oldValue, newValue);
						// Set the new value of the underlying storage
						element.effectPropertyStorage = newValue;

						this.ValueChanged(element, oldValue, newValue);
					}
				}

				/// <summary>
				/// Notifies all code generated property handlers that this DomainProperty value has been changed.
				/// </summary>
				protected override void OnValueChanged(Flow element, string oldValue, string newValue)
				{
					// Effect feeds EffectLabel, HasEffect and EventGuardEffectLabel, but not
					// EventAndGuardLabel, which is built from Guard alone.
					base.OnValueChanged(element, oldValue, newValue);

					// Call OnValueChanged for each handler for dependent properties.
					element.GetDomainClass().FindDomainProperty("EffectLabel", true).NotifyValueChange(element);

					// Call OnValueChanged for each handler for dependent properties.
					element.GetDomainClass().FindDomainProperty("HasEffect", true).NotifyValueChange(element);

					// Call OnValueChanged for each handler for dependent properties.
					element.GetDomainClass().FindDomainProperty("EventGuardEffectLabel", true).NotifyValueChange(element);
				}
			}
#endregion
        #region HasEventOrGuard calculated property
        [DescriptionResource("dorbevo.Modelling.StateDiagrams.Flow/HasEventOrGuard.Description", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DisplayNameResource("dorbevo.Modelling.StateDiagrams.Flow/HasEventOrGuard.DisplayName", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DomainObjectId("66904020-408f-42a4-b1e6-c508dde95d2b")]
        [ReadOnly(true)]
        [Browsable(false)]
        [DomainProperty(Kind = DomainPropertyKind.Calculated)]
        public bool HasEventOrGuard
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return HasEventOrGuardPropertyHandler.Instance.GetValue(this);
            }
        }

        /// <summary>
        /// DomainProperty ValueHandler for HasEventOrGuard.
        /// </summary>
        internal sealed class HasEventOrGuardPropertyHandler : CalculatedPropertyValueHandler<Flow, bool>
        {
            /// <summary>
            /// Private constructor for singleton pattern.
            /// </summary>
            private HasEventOrGuardPropertyHandler() : base() { }

            public static readonly HasEventOrGuardPropertyHandler Instance = new HasEventOrGuardPropertyHandler();

            /// <summary>
            /// Gets the Id of the DomainProperty for which this is a handler.
            /// </summary>
            public override Guid DomainPropertyId
            {
                [System.Diagnostics.DebuggerStepThrough]
                get
                {
                    return HasEventOrGuardDomainPropertyId;
                }
            }

            /// <summary>
            /// Gets the value of the DomainProperty from the implementation storage.
            /// </summary>
            /// <param name="element">Flow instance that is the target of this DomainProperty</param>
            /// <returns>Value of the DomainProperty</returns>
            public override bool GetValue(Flow element)
            {
                if (element == null)
                {
                    throw new ArgumentNullException("element");
                }
    
                // Calculated property. It is never stored and is worked out from Guard on every
                // read, so it stays correct only if Guard changes notify it, as OnValueChanged
                // does.
                return element.GetHasEventOrGuardValue();
            }
        }
        #endregion

        #region HasEffect calculated property
        [DisplayNameResource("dorbevo.Modelling.StateDiagrams.Flow/HasEffect.DisplayName", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DescriptionResource("dorbevo.Modelling.StateDiagrams.Flow/HasEffect.Description", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DomainObjectId("bd80be4d-8b34-464c-9523-9297081a5299")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DomainProperty(Kind = DomainPropertyKind.Calculated)]
        public bool HasEffect
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return HasEffectPropertyHandler.Instance.GetValue(this);
            }
        }

        /// <summary>
        /// DomainProperty ValueHandler for HasEffect.
        /// </summary>
        internal sealed class HasEffectPropertyHandler : CalculatedPropertyValueHandler<Flow, bool>
        {
            /// <summary>
            /// Private constructor for singleton pattern.
            /// </summary>
            private HasEffectPropertyHandler() : base() { }

            public static readonly HasEffectPropertyHandler Instance = new HasEffectPropertyHandler();

            /// <summary>
            /// Gets the Id of the DomainProperty for which this is a handler.
            /// </summary>
            public override Guid DomainPropertyId
            {
                [System.Diagnostics.DebuggerStepThrough]
                get
                {
                    return HasEffectDomainPropertyId;
                }
            }

            /// <summary>
            /// Gets the value of the DomainProperty from the implementation storage.
            /// </summary>
            /// <param name="element">Flow instance that is the target of this DomainProperty</param>
            /// <returns>Value of the DomainProperty</returns>
            public override bool GetValue(Flow element)
            {
                if (element == null)
                {
                    throw new ArgumentNullException("element");
                }
    
                // Worked out from Effect on every read. It is refreshed by the notifications
                // raised when Effect changes.
                return element.GetHasEffectValue();
            }
        }
        #endregion

        #region EventAndGuardLabel domain property
        [DomainObjectId("0bc5aa0c-bbbf-4315-8c66-3479317b21b3")]
        [DescriptionResource("dorbevo.Modelling.StateDiagrams.Flow/EventAndGuardLabel.Description", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DomainProperty(Kind = DomainPropertyKind.CustomStorage)]
        [DisplayNameResource("dorbevo.Modelling.StateDiagrams.Flow/EventAndGuardLabel.DisplayName", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [Browsable(false)]
        public string EventAndGuardLabel
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return EventAndGuardLabelPropertyHandler.Instance.GetValue(this);
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                EventAndGuardLabelPropertyHandler.Instance.SetValue(this, value);
            }
        }

        /// <summary>
        /// DomainProperty ValueHandler for EventAndGuardLabel.
        /// </summary>
        internal sealed class EventAndGuardLabelPropertyHandler : DomainPropertyValueHandler<Flow, string>
        {
            /// <summary>
            /// Private constructor for singleton pattern.
            /// </summary>
            private EventAndGuardLabelPropertyHandler() : base() { }

            public static readonly EventAndGuardLabelPropertyHandler Instance = new EventAndGuardLabelPropertyHandler();

            /// <summary>
            /// Gets the Id of the DomainProperty for which this is a handler.
            /// </summary>
            public override Guid DomainPropertyId
            {
                [System.Diagnostics.DebuggerStepThrough]
                get
                {
                    return EventAndGuardLabelDomainPropertyId;
                }
            }

            /// <summary>
            /// Gets the value of the DomainProperty from the implementation storage.
            /// </summary>
            /// <param name="element">Flow instance that is the target of this DomainProperty</param>
            /// <returns>Value of the DomainProperty</returns>
            public override string GetValue(Flow element)
            {
                if (element == null)
                {
                    throw new ArgumentNullException("element");
                }
    
                // Custom storage. The label has no field of its own and is built from Guard each
                // time it is read.
                return element.GetEventAndGuardLabelValue();
            }
        
            /// <summary>
            /// Sets the value of the DomainProperty into the implementation storage.
            /// </summary>
            /// <param name="element">Flow instance that is the target of this DomainProperty</param>
            /// <param name="newValue">New value to set the instance property to</param>
            public override void SetValue(Flow element, string newValue)
            {
                if (element == null)
                {
                    throw new ArgumentNullException("element");
                }
    
                string oldValue = this.GetValue(element);
                // Comparing against the computed label means that typing back the exact displayed
                // text, such as "a/", is treated as no change.
                if (newValue != oldValue)
                {
                    this.ValueChanging(element, oldValue, newValue);
                    
                    element.SetEventAndGuardLabelValue(newValue);
                    // The value passed on as changed is read back after the set, not taken from
                    // newValue, because the stored form can differ from the text typed in. For
                    // example, setting "a" stores Guard "a", but the label then reads "a/".
                    this.ValueChanged(element, oldValue, this.GetValue(element));
                }
            }
        }
        #endregion

        #region EffectLabel domain property
        [DescriptionResource("dorbevo.Modelling.StateDiagrams.Flow/EffectLabel.Description", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DomainObjectId("28799d58-fa43-488d-adf0-5bc73998bebb")]
        [DisplayNameResource("dorbevo.Modelling.StateDiagrams.Flow/EffectLabel.DisplayName", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [Browsable(false)]
        [DomainProperty(Kind = DomainPropertyKind.CustomStorage)]
        public string EffectLabel
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return EffectLabelPropertyHandler.Instance.GetValue(this);
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                EffectLabelPropertyHandler.Instance.SetValue(this, value);
            }
        }

        /// <summary>
        /// DomainProperty ValueHandler for EffectLabel.
        /// </summary>
        internal sealed class EffectLabelPropertyHandler : DomainPropertyValueHandler<Flow, string>
        {
            /// <summary>
            /// Private constructor for singleton pattern.
            /// </summary>
            private EffectLabelPropertyHandler() : base() { }

            public static readonly EffectLabelPropertyHandler Instance = new EffectLabelPropertyHandler();

            /// <summary>
            /// Gets the Id of the DomainProperty for which this is a handler.
            /// </summary>
            public override Guid DomainPropertyId
            {
                [System.Diagnostics.DebuggerStepThrough]
                get
                {
                    return EffectLabelDomainPropertyId;
                }
            }

            /// <summary>
            /// Gets the value of the DomainProperty from the implementation storage.
            /// </summary>
            /// <param name="element">Flow instance that is the target of this DomainProperty</param>
            /// <returns>Value of the DomainProperty</returns>
            public override string GetValue(Flow element)
            {
                if (element == null)
                {
                    throw new ArgumentNullException("element");
                }
    
                // Custom storage backed by Effect, so writing this label writes Effect.
                return element.GetEffectLabelValue();
            }
        
            /// <summary>
            /// Sets the value of the DomainProperty into the implementation storage.
            /// </summary>
            /// <param name="element">Flow instance that is the target of this DomainProperty</param>
            /// <param name="newValue">New value to set the instance property to</param>
            public override void SetValue(Flow element, string newValue)
            {
                if (element == null)
                {
                    throw new ArgumentNullException("element");
                }
    
                string oldValue = this.GetValue(element);
                if (newValue != oldValue)
                {
                    this.ValueChanging(element, oldValue, newValue);
                    
                    element.SetEffectLabelValue(newValue);
                    // The change is reported with the value re-read after the set, so listeners
                    // see the value actually stored, which is the effect text.
                    this.ValueChanged(element, oldValue, this.GetValue(element));
                }
            }
        }
        #endregion

        #region EventGuardEffectLabel domain property
        [DisplayNameResource("dorbevo.Modelling.StateDiagrams.Flow/EventGuardEffectLabel.DisplayName", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DescriptionResource("dorbevo.Modelling.StateDiagrams.Flow/EventGuardEffectLabel.Description", typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [DomainObjectId("a80a5146-84a2-4b5c-8dfa-e8d2fefd4db0")]
        [DomainProperty(Kind = DomainPropertyKind.CustomStorage)]
        [Browsable(false)]
        public string EventGuardEffectLabel
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return EventGuardEffectLabelPropertyHandler.Instance.GetValue(this);
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                EventGuardEffectLabelPropertyHandler.Instance.SetValue(this, value);
            }
        }

        /// <summary>
        /// DomainProperty ValueHandler for EventGuardEffectLabel.
        /// </summary>
        internal sealed class EventGuardEffectLabelPropertyHandler : DomainPropertyValueHandler<Flow, string>
        {
            /// <summary>
            /// Private constructor for singleton pattern.
            /// </summary>
            private EventGuardEffectLabelPropertyHandler() : base() { }

            public static readonly EventGuardEffectLabelPropertyHandler Instance = new EventGuardEffectLabelPropertyHandler();

            /// <summary>
            /// Gets the Id of the DomainProperty for which this is a handler.
            /// </summary>
            public override Guid DomainPropertyId
            {
                [System.Diagnostics.DebuggerStepThrough]
                get
                {
                    return EventGuardEffectLabelDomainPropertyId;
                }
            }

            /// <summary>
            /// Gets the value of the DomainProperty from the implementation storage.
            /// </summary>
            /// <param name="element">Flow instance that is the target of this DomainProperty</param>
            /// <returns>Value of the DomainProperty</returns>
            public override string GetValue(Flow element)
            {
                if (element == null)
                {
                    throw new ArgumentNullException("element");
                }
    
                // Custom storage built from both Guard and Effect. Writing it splits the text back
                // into the two fields.
                return element.GetEventGuardEffectLabelValue();
            }
        
            /// <summary>
            /// Sets the value of the DomainProperty into the implementation storage.
            /// </summary>
            /// <param name="element">Flow instance that is the target of this DomainProperty</param>
            /// <param name="newValue">New value to set the instance property to</param>
            public override void SetValue(Flow element, string newValue)
            {
                if (element == null)
                {
                    throw new ArgumentNullException("element");
                }
    
                string oldValue = this.GetValue(element);
                if (newValue != oldValue)
                {
                    this.ValueChanging(element, oldValue, newValue);
                    
                    element.SetEventGuardEffectLabelValue(newValue);
                    // The value reported is re-read from Guard and Effect after parsing, so an
                    // input like "a/b/c" is reported as "a/b".
                    this.ValueChanged(element, oldValue, this.GetValue(element));
                }
            }
        }
        #endregion

        #region Helper methods

		/// <summary>
		/// Helper method to get a collection of Flow links to a FlowElement using the FlowFrom role.
		/// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static ReadOnlyCollection<Flow> GetLinksToFlowTo(FlowElement flowFromInstance)
        {
            // Returns the links in which the given element plays FlowFrom, that is, the flows
            // going out of it.
            return DomainRoleInfo.GetElementLinks<Flow>(flowFromInstance, Flow.FlowFromDomainRoleId);
        }

		/// <summary>
		/// Helper method to get a collection of Flow links to a FlowElement using the FlowTo role.
		/// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static ReadOnlyCollection<Flow> GetLinksToFlowFrom(FlowElement flowToInstance)
        {
            // Returns the links in which the given element plays FlowTo, that is, the flows coming
            // into it.
            return DomainRoleInfo.GetElementLinks<Flow>(flowToInstance, Flow.FlowToDomainRoleId);
        }

		/// <summary>
		/// Helper method to get a collection of Flow links between two FlowElement instances.
		/// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static ReadOnlyCollection<Flow> GetLinks(FlowElement source, FlowElement target)
        {
            List<Flow> links = new List<Flow>();
            // Only outgoing links of the source are scanned, so a link running from target to
            // source is not matched. Equals is called on target, so a null target throws.
            IList<Flow> toLinks = DomainRoleInfo.GetElementLinks<Flow>(source, FlowFromDomainRoleId);
            foreach (Flow link in toLinks)
            {
                if(target.Equals(link.FlowTo))
                {
                    links.Add(link);
                }
            }
            // Returns an empty collection, not null, when no link matches. Several links between
            // the same pair can be returned, because both roles allow many.
            return links.AsReadOnly();
        }

		/// <summary>
		/// Helper method to get a single Flow links between two FlowElement instances.
		/// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static Flow GetLink(FlowElement source, FlowElement target)
        {
            IList<Flow> toLinks = DomainRoleInfo.GetElementLinks<Flow>(source, FlowFromDomainRoleId);
            foreach (Flow link in toLinks)
            {
                // Returns the first match in link order. If nothing matches, the method returns
                // null.
                if (target.Equals(link.FlowTo))
                    return link;
            }
            return null;
        }
        #endregion

		#region Value handling methods

        public string GetEffectLabelValue()
        {
            // The effect label is the raw effect text, with no separator added.
            return this.Effect;
        }

        public bool GetHasEffectValue()
        {
            // Same rule as HasEventOrGuard. A whitespace-only effect counts as absent, and a null
            // Effect would throw on Trim.
            return this.Effect.Trim() != "" ;
        }

        public void SetEffectLabelValue(string newValue)
        {
            // Assigning through the Effect property sends the value through EffectPropertyHandler,
            // which raises the change events that undo and the diagram rely on. The notifications
            // below then refresh the derived properties again.
            this.Effect = newValue;

            // Update code-generated properties...
            this.GetDomainClass().FindDomainProperty("HasEffect", true).NotifyValueChange(this);
            // Call OnValueChanged for each handler for dependent properties.
            this.GetDomainClass().FindDomainProperty("EffectLabel", true).NotifyValueChange(this);

            // Call OnValueChanged for each handler for properties that will mix both label properties
            this.GetDomainClass().FindDomainProperty("EventGuardEffectLabel", true).NotifyValueChange(this);
        }

        public bool GetHasEventOrGuardValue()
        {
            // Whitespace-only guards count as absent. Example: "  " gives false. This throws if
            // Guard has been set to null, because Trim is called on it.
            return this.Guard.Trim() != "";
        }

        public string GetEventAndGuardLabelValue()
        {
            // The slash is appended only when Guard is not empty, so an empty guard gives an
            // empty label. Example: Guard "ready" gives "ready/".
            return this.Guard == "" ? "" : this.Guard + "/";
        }

        public void SetEventAndGuardLabelValue(string newValue)
        {
            // One trailing slash is dropped and the rest of the label text becomes the guard,
            // with no other splitting on slash. Reading the label back appends one slash to a
            // non-empty guard, so a text of "a" reads back as "a/". Because of that,
            // the EventAndGuardLabel handler reports a changed value even when the text typed in
            // is the same as the text shown.
            this.Guard = (newValue != null && newValue.EndsWith("/")) ? newValue.Substring(0, newValue.Length - 1) : newValue;

            // Update code-generated properties...
            this.GetDomainClass().FindDomainProperty("HasEventOrGuard", true).NotifyValueChange(this);

            // Call OnValueChanged for each handler for dependent properties.
            this.GetDomainClass().FindDomainProperty("EventAndGuardLabel", true).NotifyValueChange(this);
        }

        public string GetEventGuardEffectLabelValue()
        {
            // Combined label for the diagram: guard and effect joined by a single slash. It is
            // empty only when both fields are exactly empty. Example: Guard "x > 0" with Effect ""
            // gives "x > 0/", and Guard "" with Effect "log()" gives "/log()". Whitespace-only
            // values are not treated as empty here, unlike the HasEventOrGuard and HasEffect
            // flags.
            return (this.Guard == "" && this.Effect == "") ? "" : this.Guard + "/" + this.Effect;
        }

        public void SetEventGuardEffectLabelValue(string newValue)
        {
            // An empty edit clears both the guard and the effect, so the label shown afterwards
            // is "".
            if (newValue == "")
            {
                this.Guard = "";
                this.Effect = "";
            }
            else if (newValue.Split('/').Length > 1)
            {
                // Only the first two slash-separated segments are kept, and any text after a
                // second slash is dropped. Example: "a/b/c" sets Guard "a" and Effect "b". For
                // "a/" the split yields ["a", ""], so the effect is cleared, and "/b" sets an
                // empty guard and effect "b".
                this.Guard = newValue.Split('/')[0];
                this.Effect = newValue.Split('/')[1];
            }
            else
            {
                // Text without a slash replaces the guard alone and leaves the effect as it was.
                this.Guard = newValue; 
            }

            // Update code-generated properties...
            this.GetDomainClass().FindDomainProperty("HasEventOrGuard", true).NotifyValueChange(this);
            // These notifications run after both fields have been assigned, so dependent labels
            // and flags are recomputed from the final pair of values. Setting Guard and Effect
            // through their properties has already raised their own change notifications as well.
            this.GetDomainClass().FindDomainProperty("EventAndGuardLabel", true).NotifyValueChange(this);

            // Call OnValueChanged for each handler for properties that will mix both label properties
            this.GetDomainClass().FindDomainProperty("EventGuardEffectLabel", true).NotifyValueChange(this);
        }

		#endregion

		#region Domain class Id

        /// <summary>
        /// DomainClass Id for Flow.
        /// </summary>
        public static readonly Guid DomainClassId = new Guid(0x69f16fc9, 0x4419, 0x4490, 0xbd, 0x98, 0x50, 0xe8, 0x0f, 0x7e, 0x15, 0xaa);
        #endregion

		#region Domain Role Id fields

        /// <summary>
        /// FlowFrom domain role Id.
        /// </summary>
        public static readonly Guid FlowFromDomainRoleId = new Guid(0x41e54f64, 0x9f4a, 0x4d76, 0x81, 0x92, 0xd8, 0xec, 0xda, 0x77, 0x44, 0x27);
        /// <summary>
        /// FlowTo domain role Id.
        /// </summary>
        public static readonly Guid FlowToDomainRoleId = new Guid(0x70c432e3, 0xcf12, 0x43e1, 0x8d, 0x2e, 0x38, 0xc0, 0x68, 0xc7, 0x21, 0x44);
		#endregion

		#region Domain Property Id fields
        /// <summary>
        /// DomainProperty Id for Flow.Guard.
        /// </summary>
        public static readonly Guid GuardDomainPropertyId = new Guid(0x5f8ce9cd, 0x4e02, 0x4e49, 0x94, 0x0d, 0x5a, 0x47, 0x71, 0x65, 0xb7, 0x38);
        /// <summary>
        /// DomainProperty Id for Flow.Effect.
        /// </summary>
        public static readonly Guid EffectDomainPropertyId = new Guid(0xce33830a, 0xfc73, 0x4d54, 0xab, 0xe4, 0x0d, 0xc9, 0x2d, 0x7f, 0xfc, 0x5c);
        /// <summary>
        /// DomainProperty Id for Flow.HasEventOrGuard.
        /// </summary>
        public static readonly Guid HasEventOrGuardDomainPropertyId = new Guid(0x66904020, 0x408f, 0x42a4, 0xb1, 0xe6, 0xc5, 0x08, 0xdd, 0xe9, 0x5d, 0x2b);
        /// <summary>
        /// DomainProperty Id for Flow.HasEffect.
        /// </summary>
        public static readonly Guid HasEffectDomainPropertyId = new Guid(0xbd80be4d, 0x8b34, 0x464c, 0x95, 0x23, 0x92, 0x97, 0x08, 0x1a, 0x52, 0x99);
        /// <summary>
        /// DomainProperty Id for Flow.EventAndGuardLabel.
        /// </summary>
        public static readonly Guid EventAndGuardLabelDomainPropertyId = new Guid(0x0bc5aa0c, 0xbbbf, 0x4315, 0x8c, 0x66, 0x34, 0x79, 0x31, 0x7b, 0x21, 0xb3);
        /// <summary>
        /// DomainProperty Id for Flow.EffectLabel.
        /// </summary>
        public static readonly Guid EffectLabelDomainPropertyId = new Guid(0x28799d58, 0xfa43, 0x488d, 0xad, 0xf0, 0x5b, 0xc7, 0x39, 0x98, 0xbe, 0xbb);
        /// <summary>
        /// DomainProperty Id for Flow.EventGuardEffectLabel.
        /// </summary>
        public static readonly Guid EventGuardEffectLabelDomainPropertyId = new Guid(0xa80a5146, 0x84a2, 0x4b5c, 0x8d, 0xfa, 0xe8, 0xd2, 0xfe, 0xfd, 0x4d, 0xb0);
		#endregion
	}
}
