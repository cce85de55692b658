/*
 * Answers whether a proposed relation name or role name is free. It runs the model's uniqueness
 * collectors into a fresh dictionary, then checks whether the new name is a key.
 */
using System.Collections.Generic;

namespace dratenix.Dsl
{
    public static class ValidationBridge
    {
        public static bool IsRelationNameUnique(PersistentRelation pr, string newName)
        {
            // The model is reached through pr.Target cast to PersistentObject. Names are then
            // gathered from each persistent object and, when one exists, the root object.
            PersistentObjectModel model = ((PersistentObject)pr.Target).PersistentObjectModel;
            Dictionary<string, PersistentRelation> relNames = new Dictionary<string, PersistentRelation>();
            foreach (PersistentObjectBase pob in model.PersistentObjects)
            {
                PersistentObjectModel.doValidateRelationNamesUnique(null, pob, relNames);
            }
            if (model.PersistentRootObject != null)
            {
                PersistentObjectModel.doValidateRelationNamesUnique(null, model.PersistentRootObject, relNames);
            }
            // Returns true when no collected name equals newName, using the dictionary's default
            // case-sensitive string comparison.
            return ! ( relNames.ContainsKey(newName) );
        }
        public static bool IsRoleNameUnique(PersistentObjectBase po, string newName)
        { 
            Dictionary<string, PersistentRelation> roleNames = new Dictionary<string, PersistentRelation>();
            // Only the role names gathered for po itself are checked.
            PersistentObjectModel.doValidateRelEndNamesUnique(null, po, roleNames);
            return ! ( roleNames.ContainsKey(newName) );
         }
    }
}
