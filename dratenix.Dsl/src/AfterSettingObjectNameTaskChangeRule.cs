/*
 * Keeps the automatic names of persistent relations in step with edits to the model. When a
 * relation's source role name, target role name or name is edited, the matching Auto flag on that
 * relation is set to false. When a multiplicity changes, the relation's name and the role name at
 * that end are recomputed through SetAutoName and SetAutoSourceRoleName or SetAutoTargetRoleName.
 * Renaming a persistent object recomputes names on each relation that GetLinksToSources and
 * GetLinksToTargets return for it. Both rules skip changes made while the current transaction is
 * serializing, and changes whose old value has empty text.
 */
using Microsoft.VisualStudio.Modeling;

namespace dratenix.Dsl
{
    #region PersistentRelationChangeRule
    /// <summary>
    /// Inline firing runs the rule as soon as the property changes, inside the same transaction, so
    /// the Auto flags are already updated for any later step of that transaction.
    /// </summary>
    [RuleOn(typeof(PersistentRelation), FireTime = TimeToFire.Inline)]
    class PersistentRelationChangeRule : ChangeRule
    {
        #region ChangeRule overrides

        /// <summary>
        /// Called when an element has been changed.
        /// </summary>
        /// <param name="e">ElementPropertyChangedEventArgs.</param>
        public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
        {
            base.ElementPropertyChanged(e);
            // IsSerializing can only be read from an active transaction; without one, the change
            // is treated as not coming from loading a file.
            bool IsDeserializing = e.ModelElement.Store.TransactionActive ? e.ModelElement.Store.TransactionManager.CurrentTransaction.IsSerializing : false;
            // A previous value whose text is empty is taken as the property's first assignment and
            // ignored, for example a new relation receiving its initial name.
            bool IsInitialization = (e.OldValue.ToString() == string.Empty);
            PersistentRelation pr = (PersistentRelation)e.ModelElement;
            // The CurrentlyAutoNaming check stops changes made while pr is in that state from
            // clearing its Auto flags or starting another recomputation.
            if (!IsDeserializing && !IsInitialization && !pr.CurrentlyAutoNaming)
                switch (e.DomainProperty.Name)
                {
                    case "SourceRoleName":
                        ((PersistentRelation)e.ModelElement).AutoSourceRoleName = false;
                        break;
                    case "TargetRoleName":
                        ((PersistentRelation)e.ModelElement).AutoTargetRoleName = false;
                        break;
                    case "Name":
                        ((PersistentRelation)e.ModelElement).AutoName = false;
                        break;
                    // A multiplicity change recomputes the relation name and only the role name on
                    // the same end; the other end's role name is left as it is.
                    case "SourceMultiplicity":
                        pr.SetAutoName();
                        pr.SetAutoSourceRoleName();
                        break;
                    case "TargetMultiplicity":
                        pr.SetAutoName();
                        pr.SetAutoTargetRoleName();
                        break;
                    default:
                        return;
                }
        }

        #endregion
    }
    #endregion
    #region PersistentObjectBaseChangeRule
    /// <summary>
    /// TopLevelCommit defers the rule until the outermost transaction commits, so it acts on the
    /// object's name as committed rather than on each intermediate value.
    /// </summary>
    [RuleOn(typeof(PersistentObjectBase), FireTime = TimeToFire.TopLevelCommit)]
    class PersistentObjectBaseChangeRule : ChangeRule
    {
        #region ChangeRule overrides

        /// <summary>
        /// Called when an element has been changed.
        /// </summary>
        /// <param name="e">ElementPropertyChangedEventArgs.</param>
        public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
        {
            base.ElementPropertyChanged(e);
            bool IsDeserializing = e.ModelElement.Store.TransactionActive ? e.ModelElement.Store.TransactionManager.CurrentTransaction.IsSerializing : false;
            bool IsInitialization = (e.OldValue.ToString() == string.Empty);
            // There is no CurrentlyAutoNaming check here, so every Name change that is neither a
            // load nor a first assignment reaches the loops below.
            if (!IsDeserializing && !IsInitialization)
                switch (e.DomainProperty.Name)
                {
                    case "Name":
                        PersistentObjectBase po = (PersistentObjectBase)e.ModelElement;
                        // Relations from GetLinksToSources(po) get their name and target role name
                        // recomputed; those from GetLinksToTargets(po) get their name and source
                        // role name recomputed.
                        foreach (PersistentRelation pr in PersistentRelation.GetLinksToSources(po))
                        {
                            pr.SetAutoName();
                            pr.SetAutoTargetRoleName();
                        }
                        foreach (PersistentRelation pr in PersistentRelation.GetLinksToTargets(po))
                        {
                            pr.SetAutoName();
                            pr.SetAutoSourceRoleName();
                        }
                        break;
                    default:
                        return;
                }
        }
        #endregion
    }
    #endregion
}
