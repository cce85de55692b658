using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using DslDesign = global::Microsoft.VisualStudio.Modeling.Design;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
using dorbevo.Modelling.StateDiagrams;

namespace dorbevo.Modelling.StateDiagrams
{
    /// <summary>
	/// Serializer StateSerializer for class State.
	/// </summary>
    public class StateSerializer : FlowElementSerializer
	{
		/// <summary>
		/// Lookup from XML tag name to a concrete descendant domain class of State. It is built on
		/// first use by TryCreateInstance and then reused for every later element this serializer
		/// reads.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Lookup from moniker tag name to a descendant domain class of State. It is built on first
		/// use by TryCreateMonikerInstance and kept separate from derivedClasses because moniker
		/// tags differ from element tags.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        #region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="StateSerializer"/> class.
		/// </summary>
		public StateSerializer()
		{
		}
		#endregion

		#region Overrides of DomainXmlSerializer
		/// <summary>
		/// The XML tag name which identifies elements of type State.
		/// </summary>
		public override string XmlTagName
		{
			// The debugger steps over this constant getter so it does not interrupt stepping
			// through the reading and writing code.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "state"; }
		}
		/// <summary>
		/// The XML tag name that will introduce an object moniker that identifies an element of type State.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "stateMoniker"; }
		}
		/// <summary>
		/// The XML attribute name that will be used to store the moniker of an object of type State.
		/// </summary>
		public override string MonikerAttributeName
		{
			// Monikers are written as <stateMoniker name="..."/>. The attribute holds the
			// reference path that CalculateQualifiedName produces.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "name"; }
		}
		/// <summary>
        /// Reads a serialized instance of a ModelElement-derived domain class, using the
        /// provided SerializationContext.
        /// </summary>
        /// <param name="serializationContext">SerializationContext to use when reading.</param>
        /// <param name="element">Domain class instance to be read.</param>
        /// <param name="reader">XmlReader containing the serialized instance of element.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Standard checks
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			// Reading begins with the attributes and then moves to the child elements. The reader
			// must still sit on the start tag so that ReadPropertiesFromAttributes can see the
			// attributes.
			if (element == null) { throw new ArgumentNullException("element"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			
			// Read property data from attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read data in elements
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Invariant: the reader has to be positioned at the start tag of the element being deserialized
				System.Diagnostics.Debug.Assert((reader.NodeType == XmlNodeType.Element) && (string.Compare(reader.LocalName, this.XmlTagName, StringComparison.CurrentCulture) == 0));
				// skip to the first child element, if any
				SerializationUtilities.SkipToFirstChild(reader);
				// read any child elements
				while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// this method reads all child elements (including any
					// children with different tag names, such as those for subclasses)
					ReadElements(serializationContext, element, reader);

					// Child elements not read are an error
					if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
					{
						// Any element that ReadElements leaves unconsumed is reported and skipped.
						// The loop then goes on with the next sibling instead of stopping the
						// whole load.
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						// Skipping the unexpected element guarantees progress. Without it the loop
						// would see the same element again and never end.
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Position reader at closing tag
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
        /// Read XML attributes containing property values for the given element.
        /// This method is called when reading a domain class for each attribute that could
        /// not be consumed by more specialized serializers.
		/// This gives the serializer a chance to read its own XML attributes.
        /// </summary>
        /// <param name="serializationContext">SerializationContext to use when reading.</param>
        /// <param name="element">Domain class instance to be read.</param>
        /// <param name="reader">XmlReader that has just read an start tag for domain class element.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// let base classes read their portion of the attributes, as needed
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			// The cast assumes the element is a State. Every property assignment below relies on
			// this.
			State instance = element as State;
			
			// Sort property
			if (!serializationContext.Result.Failed)
			{
				// An absent attribute leaves Sort at the value the State was created with. The
				// writer omits "Regular", so a missing attribute must read back as that default.
				string sortAttrValue = reader.GetAttribute("sort");
				if (sortAttrValue != null)
				{
					TaskSort typedValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(sortAttrValue), out typedValue))
					{
						instance.Sort = typedValue;
					}
					else
					{
						// A value that does not parse as a TaskSort is reported as ignored and the
						// property keeps its current value. Reading of the remaining attributes
						// continues.
						StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "sort", typeof(TaskSort), sortAttrValue);
					}
				}
			}
			
			// EntryAction property
			if (!serializationContext.Result.Failed)
			{
				// The attribute value is unescaped before conversion. This matches the escaping
				// applied when the attribute was written.
				string entryActionAttrValue = reader.GetAttribute("entryAction");
				if (entryActionAttrValue != null)
				{
					string typedValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(entryActionAttrValue), out typedValue))
					{
						instance.EntryAction = typedValue;
					}
					else
					{
						StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "entryAction", typeof(string), entryActionAttrValue);
					}
				}
			}
			
			// ExitAction property
			if (!serializationContext.Result.Failed)
			{
				string exitActionAttrValue = reader.GetAttribute("exitAction");
				if (exitActionAttrValue != null)
				{
					string typedValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(exitActionAttrValue), out typedValue))
					{
						instance.ExitAction = typedValue;
					}
					else
					{
						StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "exitAction", typeof(string), exitActionAttrValue);
					}
				}
			}
			
			// EntryActionLabel property
			if (!serializationContext.Result.Failed)
			{
				// The label attributes follow the same pattern as the actions. An attribute that
				// is present but empty still sets the property to an empty string.
				string entryActionLabelAttrValue = reader.GetAttribute("entryActionLabel");
				if (entryActionLabelAttrValue != null)
				{
					string typedValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(entryActionLabelAttrValue), out typedValue))
					{
						instance.EntryActionLabel = typedValue;
					}
					else
					{
						StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "entryActionLabel", typeof(string), entryActionLabelAttrValue);
					}
				}
			}
			
			// ExitActionLabel property
			if (!serializationContext.Result.Failed)
			{
				string exitActionLabelAttrValue = reader.GetAttribute("exitActionLabel");
				if (exitActionLabelAttrValue != null)
				{
					string typedValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(exitActionLabelAttrValue), out typedValue))
					{
						instance.ExitActionLabel = typedValue;
					}
					else
					{
						StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "exitActionLabel", typeof(string), exitActionLabelAttrValue);
					}
				}
			}
		}
				
		/// <summary>
		/// Read XML elements enclosed in the start/end tags for this element.
		/// This method is called after reading all XML attributes and just before skipping
		/// to the end tag of the element.
		/// The serializer has to read the start tag of the first element it parses.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use when reading.</param>
		/// <param name="element">The element being deserialized.</param>
		/// <param name="reader">XmlReader being used to deserialize.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// allow base classes to process the elements they own, if any
			base.ReadElements(serializationContext, element, reader);

			// ReadElements of the base class runs first. The reader therefore arrives here at the
			// first child element that the base classes did not consume.
			State instance = element as State;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The only child element State owns is "children". Any other tag is left in place
				// for Read to report.
				ReadChildElements(serializationContext, instance, reader);
			}
		}

		/// <summary>
		/// Reads child elements of State as specified by relationship role type
		/// "Children" when embedded in this manner.
		/// </summary>
		/// <remarks>
		/// If the reader is positioned at an unexpected XML element this method should leave
		/// the reader positioned either (1) at the end tag of the relationship (i.e. when
		/// ReadXXXInstances finished successfully) or (2) in front of the unexpected XML start
		/// tag which triggered the early exit from this method.
		/// </remarks>
		/// <param name="serializationContext">SerializationContext to use when reading.</param>
		/// <param name="element">Target element for the relationship.</param>
		/// <param name="reader">XmlReader containing the child elements to be read.</param>
		private static void ReadChildElements(SerializationContext serializationContext, State element, XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The tag match is case sensitive. A "Children" or "CHILDREN" element is not
				// recognised here and falls through to the unexpected-element path in Read.
				if (string.Compare(reader.LocalName, "children", StringComparison.CurrentCulture) == 0)
				{
					// Consume empty elements.
					if (reader.IsEmptyElement)
					{
						// <children/> holds nothing. Skipping it consumes the empty tag so the
						// caller's loop moves on.
						SerializationUtilities.Skip(reader);
						return;
					}
					// else skip the containing element
					SerializationUtilities.SkipToFirstChild(reader);
					#region ReadInstances of StateContainsFlowElements
					ReadStateContainsFlowElementsInstances(serializationContext, element, reader);
					#endregion ReadInstances of StateContainsFlowElements
					// Skipping here moves past the closing </children> tag after the contained
					// instances have been read.
					SerializationUtilities.Skip(reader);
				}
			}
		}

		/// <summary>
		/// Deserializes zero or more instances of relationship type {StateContainsFlowElements}.
		/// </summary>
		private static void ReadStateContainsFlowElementsInstances(SerializationContext serializationContext, State element, XmlReader reader)
		{
			// Read zero or more contained instances of the specified domain relationship type
			while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer monikerDomainClassXmlSerializer;
				Moniker monikerInstance;

				// Each child is first tried as a short-form moniker such as <stateMoniker
				// name="..."/>. The FlowElement serializer chooses the concrete descendant from
				// the tag name.
				monikerDomainClassXmlSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
				System.Diagnostics.Debug.Assert(monikerDomainClassXmlSerializer != null, "Could not get DomainClassXmlHandler");
				// A non-null moniker means the child is only a reference. The link is created
				// right away against an unresolved moniker, which is fixed up later.
				monikerInstance = monikerDomainClassXmlSerializer.TryCreateMonikerInstance(serializationContext, reader, element, StateContainsFlowElements.DomainClassId, element.Partition);
				if (monikerInstance != null)
				{
					// It might be a proxy for different relationship type, but load it anyway already.
					new StateContainsFlowElements(element.Partition, new RoleAssignment(StateContainsFlowElements.StateDomainRoleId, element), new RoleAssignment(StateContainsFlowElements.FlowElementDomainRoleId, monikerInstance));
					// A moniker element has no content to read, so it is skipped as a whole. The
					// loop then continues with the next sibling.
					SerializationUtilities.Skip(reader);
					continue;
				}
				Type expectedType = typeof(StateContainsFlowElements);
				// If the child is not a moniker, it is tried as a full relationship element that
				// can carry its own properties.
				DomainRelationshipXmlSerializer domainRelationshipXmlSerializer =  serializationContext.Directory.GetSerializer(StateContainsFlowElements.DomainClassId) as DomainRelationshipXmlSerializer;
				System.Diagnostics.Debug.Assert(domainRelationshipXmlSerializer != null, "Could not get DomainRelationshipXmlSerializer");

				// Let the serializer deal with both long and short handles
				StateContainsFlowElements instance = domainRelationshipXmlSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as StateContainsFlowElements;
				if (instance != null)
				{
					if (instance.GetType() == expectedType)
					{
						// Issue a warning message about using a short form relationship element where a long form would be disambiguate the type.
						StateDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(StateContainsFlowElements));
						// Recover by continuing
					}

					// The relationship read from XML may already name a State role player. It is
					// expected to be either none or this same State.
					System.Diagnostics.Debug.Assert((instance.GetRolePlayer(StateContainsFlowElements.StateDomainRoleId) == null) ||
						(instance.GetRolePlayer(StateContainsFlowElements.StateDomainRoleId) == element),
						"An instance of " + StateContainsFlowElements.DomainClassId.ToString() + 
						" has been embedded in " + element.GetDomainClass().Name + 
						" but the former already has a role player for the target role. " +
						"The RoleAssignments list returned by the Microsoft.VisualStudio.Modeling.DomainModel.ResolveRoleAssignments method might have returned an erroneous assignment. ");

					// The State role player is set before the relationship's own Read runs. That
					// Read can then resolve the nested target in the context of this State.
					DomainRoleInfo.SetRolePlayer(instance, StateContainsFlowElements.StateDomainRoleId, element);
					DomainClassXmlSerializer instanceSerializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					// The serializer is looked up by the instance's actual domain class, so a
					// relationship subclass is read with its own serializer.
					instanceSerializer.Read(serializationContext, instance, reader);
				}
				else
				{
					// An element that is neither a moniker nor a relationship is skipped silently
					// here. This keeps the loop moving through the remaining children.
					SerializationUtilities.Skip(reader);
				}
			}
		}
		
		/// <summary>
		/// Attempt to create an instance of the correct type of ModelElement and read its properties.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use when reading.</param>
		/// <param name="reader">XmlReader containing the serialized instance of the ModelElement.</param>
		/// <param name="partition">The newly created object must be added to this partition.</param>
		/// <returns>The new ModelElement, or null if it could not be created.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Standard checks
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			ModelElement result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Case sensitive, because our tags are case sensitive
				string localName = reader.LocalName;
				// An exact tag match creates a plain State. Any other tag is checked against the
				// tags of State's descendants.
				if (0 == string.Compare(localName, XmlTagName, StringComparison.CurrentCulture))
				{
					result = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					#region Build derived class hash
					// Build the hash table of possible derived classes, first time round
					if (null == derivedClasses)
					{
						// The table depends only on the domain data directory, so it is built once
						// per serializer instance.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					// A tag with no entry in the table returns null. The caller then tries other
					// interpretations of the element.
					if (derivedClasses.TryGetValue(localName, out derivedClass))
					{
						// It is appropriately derived from State, but it could be a proxy of a relationship.
						if (null != derivedClass)
						{
							// Delegate to relevant derived class serializer to deal with it.
							StateSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as StateSerializer;
							// The element is created by the descendant's serializer, so its
							// CreateInstance override produces the right subclass.
							result = derivedSerializer.CreateInstance(serializationContext, reader, partition);
						}
					#endregion End build derived class hash
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Creates a new ModelElement-derived instance. The default constructor is used to create the instance.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use when reading.</param>
        /// <param name="reader">XmlReader containing the serialized instance of element.</param>
		/// <param name="partition">The newly created object must be added to this partition.</param>
		/// <returns>The new element of type State.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Only the element is created here. Its properties and children are filled in
			// afterwards by Read.
			return new State(partition);
			}
		/// <summary>
		/// Maps the XmlTagName of every concrete descendant of State to its domain class. Abstract
		/// classes are left out because they cannot be instantiated.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Get a new hash table
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Add the types we already know between, we know this one will fit.
			DomainClassInfo ourDomainClass = domainDataDirectory.GetDomainClass(State.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = ourDomainClass.AllDescendants;
			if (null != allDescendants)
			{
				foreach (DomainClassInfo dc in allDescendants)
				{
					// Note that we're assuming that we can ignore the distinction between short and long
					// forms when performing the hash lookup here so we can skip the IsRelationship test.
					// Don't bother with abstract child classes.
					Type type = dc.ImplementationClass;
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(dc.Id);
						if (null != serializer)
						{
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								// Dictionary.Add throws ArgumentException on a duplicate key.
								// Every concrete descendant must therefore have a distinct,
								// non-empty tag.
								derivedClasses.Add(tagName, dc);
							}
						}
					}
				}
			}
		}
		#endregion

		#region Moniker serialization overrides
		/// <summary>
		/// Create a moniker from its XML representation.
		/// </summary>
		/// <param name="serializationContext">Current serialization context.</param>
		/// <param name="reader">XmlReader containing the serialized instance of moniker.</param>
		/// <param name="sourceRolePlayer">ModelElement acting as the source for the containing relationship {State.Children -> FlowElement.StateInstance} 
		/// or null if the moniker stands alone without being embedded in a containing element.</param>
		/// <param name="relDomainClassId">Id of the relationship for moniker to be created.</param>
		/// <param name="partition">The newly created object must be added to this partition.</param>
		/// <returns>The object deserialized, or null if it could not be deserialized.</returns>
		/// <remarks>The default constructor is used to create the Moniker.</remarks>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Standard checks
			if (serializationContext == null)  { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			// A moniker is always created relative to its source role player, so a null source is
			// rejected here.
			if (sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			Moniker result = null;
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
			{
				// Case sensitive, because our tags are case sensitive
				string localName = reader.LocalName;
				// An exact match on "stateMoniker" creates the moniker here. Other tags are looked
				// up among the descendants' moniker tags.
				if (0 == string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture))
				{
					result = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					#region Build derived class hash
					// Build the hash table of possible derived classes, first time round
					if (null == derivedClassMonikers)
					{
						// This table is built once, just like the element-tag table.
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass))
					{
						// It is appropriately derived from State, but it could be a proxy of a relationship.
						if (null != derivedClass)
						{
							// Delegate to relevant derived class serializer to deal with it.
							StateSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as StateSerializer;
							// The moniker is created by the descendant's serializer, so its own
							// CreateMonikerInstance override is used.
							result = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
					#endregion End build derived class hash
				}
			}
			return result;
		}

		/// <summary>
		/// Create a moniker from its XML representation. Create and return a new moniker as according to moniker tag name and parameters.
		/// Read the moniker xml data and set the properties of moniker instance.
		/// </summary>
		/// <param name="serializationContext">Current serialization context.</param>
		/// <param name="reader">XmlReader containing the serialized instance of moniker.</param>
		/// <param name="sourceRolePlayer">ModelElement acting as the source for the containing relationship {State.Children -> FlowElement.StateInstance} 
		/// or null if the moniker stands alone without being embedded in a containing element.</param>
		/// <param name="relDomainClassId">Id of the relationship for moniker to be created.</param>
		/// <param name="partition">The newly created object must be added to this partition.</param>
		/// <returns>The new Moniker.</returns>
		/// <remarks>The default constructor is used to create the Moniker.</remarks>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The name attribute holds the reference path. It is unescaped here to reverse the XML
			// escaping applied when writing.
			string monikerText = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (String.IsNullOrEmpty(monikerText))
			{
				// A missing or empty name is reported and null is returned. Callers treat null as
				// "not a moniker".
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			// The relationship serializer turns the path text into a Moniker bound to the
			// relationship and source. The reference is resolved later.
			DomainRelationshipXmlSerializer relationshipXmlSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			System.Diagnostics.Debug.Assert(relationshipXmlSerializer != null, "Could not get DomainRelationshipXmlHandler");
			
			// Create the Moniker for which we will establish a fixup reference.
			Moniker moniker = relationshipXmlSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, State.DomainClassId, monikerText, partition.Store);

			//Setup the xmllocation info
			moniker.Location = serializationContext.Location;
			// Line and column are recorded only when the reader supplies position information.
			// They let an unresolved reference be reported at its place in the file.
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}
		/// <summary>
		/// Maps the MonikerTagName of every descendant of State to its domain class. Unlike the
		/// element table, abstract descendants are included here.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Get a new hash table
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Add the types we already know between, we know this one will fit.
			DomainClassInfo ourDomainClass = domainDataDirectory.GetDomainClass(State.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = ourDomainClass.AllDescendants;
			if (null != allDescendants)
			{
				foreach (DomainClassInfo dc in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(dc.Id);
					if (null != serializer)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// Dictionary.Add throws on a duplicate moniker tag, so moniker tags
							// must be unique among the descendants.
							derivedClassMonikers.Add(monikerTagName, dc);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a serialized instance of a State-derived domain class, using the
		/// provided SerializationContext and XmlWriter. The default implementation
		/// writes out a moniker for the element.
		/// </summary>
		/// <param name="serializationContext">Context to use when serializing.</param>
		/// <param name="element">The element being serialized in this call.</param>
		/// <param name="writer">XmlWriter to write the serialized form of element.</param>
		/// <param name="sourceRolePlayer">ModelElement acting as the source for the containing relationship {StateGraph.States -> State.StateGraph} 
		/// or null if the moniker is being serialized without being embedded in a containing element.</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer which is the parent of this moniker serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Standard checks
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			if (writer == null) { throw new ArgumentNullException("writer"); }
			if (sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
			if (relSerializer == null) { throw new ArgumentNullException("relSerializer"); }

			// proxy contains the full moniker expression for this element
			string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			
			// write proxy moniker
			// For containment elements, write starting element
			//write proxy element
			writer.WriteStartElement(MonikerTagName);
			// The attribute value is the full path from SerializeReference, for example
			// "/Graph/Idle". Reading it back goes through CreateMonikerInstance.
			writer.WriteAttributeString(MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}
		#endregion

		#region Write parsing methods
		/// <summary>
		/// Writes a serialized instance of a ModelElement-derived domain class, using the
		/// provided SerializationContext and XmlWriter.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element being serialized in this call.</param>
		/// <param name="writer">XmlWriter to write the serialized form of element.</param>
		/// <param name="rootElementSettings">The root element settings for this root element at serialization time. May be null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Standard checks
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			if (writer == null) { throw new ArgumentNullException("writer"); }

			// A namespace is applied only to the root element, through rootElementSettings. Nested
			// elements are written without one.
			if ((rootElementSettings != null) && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			if ((rootElementSettings != null) && (rootElementSettings.Version != null))
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Attributes must be written before WriteElements opens any child element. After that
			// point the XmlWriter can no longer add attributes to this start tag.
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Write embedded elements only if we didn't fail while writing the element itself.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		#endregion

		#region Property writing methods
		/// <summary>
		/// Write XML attributes to save the given allowed properties of a ModelElement-derived domain class.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use when writing.</param>
		/// <param name="element">The element being serialized in this call.</param>
		/// <param name="writer">XmlWriter to write the serialized form of element.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// let base classes write their portion of the attributes, as needed
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			
			State instance = element as State;


			// Sort property of type TaskSort
			if (!serializationContext.Result.Failed)
			{
				TaskSort typedValue = instance.Sort;
				string stringValue = SerializationUtilities.GetString(serializationContext, typedValue);
				if (!serializationContext.Result.Failed)
				{
					// "Regular" is treated as the default and omitted unless the context asks for
					// defaults. The reader leaves Sort unchanged when the attribute is absent.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, "Regular") != 0)
					{
						writer.WriteAttributeString("sort", stringValue);
					}
				}
			}


			// EntryAction property of type String
			if (!serializationContext.Result.Failed)
			{
				string typedValue = instance.EntryAction;
				// Null and empty actions are both omitted. On reading, an empty action therefore
				// comes back as whatever value the State was created with.
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(typedValue))
				{
					writer.WriteAttributeString("entryAction", typedValue);
				}
			}


			// ExitAction property of type String
			if (!serializationContext.Result.Failed)
			{
				string typedValue = instance.ExitAction;
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(typedValue))
				{
					writer.WriteAttributeString("exitAction", typedValue);
				}
			}


			// EntryActionLabel property of type String
			if (!serializationContext.Result.Failed)
			{
				string typedValue = instance.EntryActionLabel;
				// Labels are written whenever they are non-null, even when empty. An empty label
				// therefore survives a save and load, while a null label does not appear in the
				// file.
				if (!serializationContext.Result.Failed && !(typedValue == null))
				{
					writer.WriteAttributeString("entryActionLabel", typedValue);
				}
			}


			// ExitActionLabel property of type String
			if (!serializationContext.Result.Failed)
			{
				string typedValue = instance.ExitActionLabel;
				if (!serializationContext.Result.Failed && !(typedValue == null))
				{
					writer.WriteAttributeString("exitActionLabel", typedValue);
				}
			}
		}
				
		/// <summary>
		/// Writes the sub-elements for this element, including all elements implemented by base classes.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use when writing.</param>
		/// <param name="element">The element being serialized in this call.</param>
		/// <param name="writer">XmlWriter to write the serialized form of element.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// allow base classes to write any owned elements
			base.WriteElements(serializationContext, element, writer);
			// Base classes have already written their elements, so the "children" element always
			// follows them. ReadElements reads them back in that same order.
			State instance = element as State;


			// Embedded relationship StateContainsFlowElements : State.Children -> FlowElement.StateInstance
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, instance, writer);
			}
		}
		
		/// <summary>
		/// Writes child elements of State as specified by relationship role type
		/// "Children" when embedded in this manner.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use when writing.</param>
		/// <param name="element">Source element for the relationship.</param>
		/// <param name="writer">XmlWriter to write the serialized form.</param>
		private static void WriteChildElements(SerializationContext serializationContext, State element, XmlWriter writer)
		{
			#region WriteInstances of StateContainsFlowElements
			// Zero or more instances can be targets, we omit the container element name if there are no targets.
			ReadOnlyCollection<StateContainsFlowElements> childInstances = StateContainsFlowElements.GetLinksToChildren(element);
			// When a State has no children, the <children> wrapper is omitted altogether. The
			// reader copes with either an absent wrapper or an empty one.
			if (!serializationContext.Result.Failed && childInstances.Count > 0)
			{
				DomainRelationshipXmlSerializer relationshipXmlSerializer = serializationContext.Directory.GetSerializer(StateContainsFlowElements.DomainClassId) as DomainRelationshipXmlSerializer;
				System.Diagnostics.Debug.Assert(relationshipXmlSerializer != null, "Could not get DomainRelationshipXmlSerializer");
				writer.WriteStartElement("children");

				Type expectedType = typeof(StateContainsFlowElements);
				// Write relationship instances
				foreach (StateContainsFlowElements childInstance in childInstances)
				{
					if (serializationContext.Result.Failed) { break; }

					// A relationship subclass is written in full by its own serializer. This keeps
					// its type and extra data, which a bare moniker would lose.
					if (childInstance.GetType() != expectedType)
					{
						// We have a derived relationship class here, so we need to serialize using the serializer for that class.
						DomainClassXmlSerializer nestedRelationshipSerializer =
							serializationContext.Directory.GetSerializer(childInstance.GetDomainClass().Id);
                        nestedRelationshipSerializer.Write(serializationContext, childInstance, writer);
                        continue;
					}

					// If it is exactly of the type expected, we use a proxy with a moniker
					ModelElement rolePlayer = childInstance.FlowElement;
					// For the exact relationship type, only a moniker to the target FlowElement is
					// written. The target element itself is serialized elsewhere.
					System.Diagnostics.Debug.Assert(rolePlayer != null, "We require all elements to be serialized to be contained inside a parent partition, as part of a model - A role player was null, that isn't allowed");
					DomainClassXmlSerializer proxyElementSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(proxyElementSerializer != null, "Could not get DomainClassXmlHandler");
					// This State is passed as the source role player, so the written path is
					// resolved relative to it on load.
					proxyElementSerializer.WriteMoniker(serializationContext, rolePlayer, writer, element, relationshipXmlSerializer);
				}
				writer.WriteEndElement();
			}
			#endregion WriteInstances of StateContainsFlowElements
		}
		#endregion

		#region Name and Moniker formation support methods
		/// <summary>
		/// Calculate the qualified name for the given element within the given context. The qualified
		/// name will consist of the qualifiers for the element's parent, if any, combined
		/// with the result of GetMonikerQualifier for this element.
		/// </summary>
		/// <param name="directory">Directory to use for looking up serializers for parent classes.</param>
		/// <param name="element">The element being serialized in this call.</param>
		/// <returns>The qualified name for the given element using the given context. Null
		/// if no such qualified name can be calculated.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{	
			// Standard null checks
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			
			State instance = element as State;
			
			// combine parent qualifier and this instance's qualifier
			string nameString = instance.Name;
			string qualifier = null;
			// The path is built from the owning StateGraph only. Nesting under a parent State
			// through "children" does not contribute to the path.
			ModelElement parent = instance.StateGraph;
			if (parent != null)
			{
				// get the qualifier from the parent
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				qualifier = parentSerializer.CalculateQualifiedName(directory, parent);
			}

			// append separator before this instance's qualifier
			// Any string without embedded '/' characters is a legal simple name.
			if (string.IsNullOrEmpty(qualifier)) // no qualified parent, we are root element or partial class or unresolvable fixup.
			{
				// Without a parent qualifier the name becomes a root path. For example, a State
				// named "Idle" gives "/Idle".
				return String.Format(CultureInfo.CurrentCulture, "/{0}", nameString);
			}
			// A fully qualified parent path, such as "/Graph", is extended directly. Here that
			// gives "/Graph/Idle".
			if (SimpleMonikerResolver.IsFullyQualified(qualifier))
			{
				// append our moniker expression to the fully qualified context
				return String.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifier, nameString);
			}
			// The parent gave as a partial moniker expression, we need to qualify it.
			return String.Format(CultureInfo.CurrentCulture, "/{0}/{1}", qualifier, nameString);
		}

		/// <summary>
		/// Get the moniker qualifier to represent the given element, as used in CalculateQualifiedName.
		/// </summary>
		/// <remarks>This method relies on the parent class correctly implementing CalculateQualifiedName,
		/// as we assume its relative path is correct.</remarks>
		/// <param name="directory">Directory to use for looking up serializers for parent classes.</param>
		/// <param name="element">The element being serialized in this call.</param>
		/// <returns>The moniker qualifier for the given element. Empty if no parent is present.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Standard null checks
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			State instance = element as State;
			// The qualifier comes entirely from the StateGraph parent. A State without one yields
			// String.Empty, which means no context.
			ModelElement parent = instance.StateGraph;
			if (parent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				// if the parent is serialized explicitly then it should produce a complete context, with the path to itself filled in.
				return parentSerializer.GetMonikerQualifier(directory, parent);
			}
			// Otherwise we just return an empty string to indicate no context.
			return String.Empty;
		}
		#endregion
	}
}
