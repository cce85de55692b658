using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using DslModeling = global::Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
	#region StateGraphHasFlowElementsSerializer
	/// <summary>
	/// Custom Serializer for StateGraphHasFlowElements
	/// </summary>
	public class StateGraphHasFlowElementsSerializer : DomainRelationshipXmlSerializer
	{
		#region Private members
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Private members

		#region Constructor
		/// <summary>
		/// StateGraphHasFlowElementsSerializer Constructor
		/// </summary>
		public StateGraphHasFlowElementsSerializer()
		{
		}
		#endregion // Constructor

		#region DomainClassXmlSerializer implementations
		/// <summary>
		/// Returns the XML tag name for this element
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "stateGraphHasFlowElements"; }
		}

		/// <summary>
		/// Returns the Moniker tag name for this element
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Returns the Moniker Tag attribute name for this element
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Read this element from xml.
		/// </summary>
		/// <remarks>The implementation starts at a child element of the tag represented by 
		/// XmlTagName, and reads till the end of this tag.
		/// All read errors are reported in SerializationResult.</remarks>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element to deserialize into.</param>
		/// <param name="reader">Xml reader to read serialized data from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Arguments
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			#endregion

			// Attributes are read before moving to the children, while the reader is still
			// positioned on the wrapper tag.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// After a failed result the body is not read, but the wrapper tag is still skipped
			// below so the caller's reader stays aligned.
			if (!serializationContext.Result.Failed)
			{
				// Check for empty tag
				if (!reader.IsEmptyElement)
				{
					#region Standard start handling
					SerializationUtilities.SkipToFirstChild(reader);
					#endregion

					// The target must be the first child, before any property elements read by
					// ReadElements.
					ReadTargetRolePlayer(serializationContext, element, reader);

					#region Read child tags to deserialize role sub objects
					while ((!serializationContext.Result.Failed) &&
						   (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
					{
						ReadElements(serializationContext, element, reader);
						#region Report Unwanted Element
						// Anything ReadElements left unconsumed is reported and skipped one
						// element at a time, so an unexpected tag never stops the load.
						if ((!serializationContext.Result.Failed) &&
							(!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
						{
							StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
						#endregion
					}
					#endregion
				}
				else
				{
					// Relationship is dangling.  Non fatal, Continue.
					StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "StateGraphHasFlowElements");
				}
			}
			// Read to the end of the wrapper tag, eg </stateGraphHasFlowElements>
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the target role element from
		/// the XML and initializes the given relationship instance.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Arguments
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			#endregion // Check Arguments

			#region Find embedded target element and deserialize it
			ModelElement targetElement = null;

			// The target is always resolved through the FlowElement serializer, so any tag naming
			// FlowElement or one of its derived classes is accepted as the embedded target.
			DomainClassXmlSerializer targetElementSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);

			while ((!serializationContext.Result.Failed) &&
				   (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				targetElement = targetElementSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetElement != null)
				{
					// The role player is set before the target's own Read runs, so the link is
					// already complete while the target's properties and children are loaded.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, StateGraphHasFlowElements.FlowElementDomainRoleId, targetElement);

					// Load the child element into the re-hydrated parent
					DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
					targetSerializer.Read(serializationContext, targetElement, reader);
					// Only the first recognised child becomes the target; any further elements are
					// left for the loop in Read, which reports and skips them.
					break;
				}
				#region Report Unwanted Element
				// A child that no FlowElement serializer recognises is reported and skipped, and
				// the search continues with the next sibling rather than failing the load.
				StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
				#endregion
			}
			// Reached when no child matched or a failed result stopped the loop; the link keeps
			// its placeholder target and is reported as dangling, which is not fatal.
			if (targetElement == null)
			{
				// Relationship is dangling.  Non fatal, Continue.
				StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "StateGraphHasFlowElements");
			}
			#endregion
		}

		/// <summary>
		/// Retrieve properties from xml attributes per the Dsl definition
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Retrieve properties and elements from xml per the Dsl definition
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Tries to create an instance of domain element from the xml reader.
		/// </summary>
		/// <remarks>This method just locates the XML tag correspoding to the current 
		/// DomainClassXmlSerializer and creates an instance of the corresponding domain element.
		/// (If it finds a derived element it defers to that).  However, it does not attempt to 
		/// set any properties on that domain element which are loaded from Xml. It also does not 
		/// attempt to read the embedded elements of that domain element from XML.</remarks>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check Arguments
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			#endregion

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Tries to create an instance of the first available derived class of StateGraphHasFlowElements from the xml reader.
		/// </summary>
		/// <remarks>
		/// This is used by the derived class to get the actual class instance if the target domain class instance is one of the
		/// derived classes of StateGraphHasFlowElements.  It does not try to deserialize the the properties from the xml.
		/// 
		/// First it will find the Xml tag corresponding to derived class and retrieves the serializer for the corresponding domain
		/// class (if any). Then it will create an instance of that domain class using that serializer.
		/// </remarks>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check Arguments
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			#endregion

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement retVal = null;

			if ((!serializationContext.Result.Failed) &&
				(!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				#region Try to create instance of ourself
				string tagName = reader.LocalName;
				// With derivedTypesOnly set, an exact match on this class's own tag is ignored and
				// only derived class tags can produce an instance.
				if ((!derivedTypesOnly) && (String.Compare(tagName, XmlTagName, StringComparison.CurrentCulture) == 0))
				{
					retVal = CreateInstance(serializationContext, reader, partition);
				}
				#endregion
				#region Else Try to create instance of derived classes
				else
				{
					// The lookup table is built lazily on first use and then kept for the lifetime
					// of this serializer instance, so derived classes registered later are not
					// seen.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					// An unknown tag leaves retVal null, which callers treat as an unrecognised
					// element rather than an error.
					if (derivedClasses.TryGetValue(tagName, out derivedClass))
					{
						if (derivedClass != null)
						{
							StateGraphHasFlowElementsSerializer serializer =
								serializationContext.Directory.GetSerializer(derivedClass.Id)
								as StateGraphHasFlowElementsSerializer;
							// The cast assumes every derived class serializer derives from this
							// serializer; another serializer type would make this a null
							// dereference.
							retVal = serializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
				#endregion // Try to create instance of derived classes
			}
			return retVal;
		}

		/// <summary>
		/// Create an instance of the relationship with placeholder roles assigned.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Creating the link in the same partition as the elements being loaded keeps the
			// placeholder roles from being reported as dangling relationships.
			Partition targetPartition = partition; // Add to the target partition, to avoid warnings about dangling relationships
			// Both roles start as placeholders; the graph side is set by the parent's serializer
			// and the flow element side by ReadTargetRolePlayer.
			return new StateGraphHasFlowElements(targetPartition,
				RoleAssignment.CreatePlaceholderRoleAssignment(StateGraphHasFlowElements.StateGraphDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(StateGraphHasFlowElements.FlowElementDomainRoleId)
				);
		}

		/// <summary>
		/// Constructs lookup table of info object for all derived classes indexed by Xml tag name
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tag lookups use culture-sensitive comparison, matching the String.Compare call used
			// for this class's own tag.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(StateGraphHasFlowElements.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = baseClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in descendants)
				{
					System.Type implClass = derivedClassInfo.ImplementationClass;
					// Abstract classes are left out because no instance of them can be created
					// from XML.
					if (!implClass.IsAbstract)
					{
						DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (xmlSerializer != null)
						{
							string tagName = xmlSerializer.XmlTagName;
							// Derived classes without a tag name cannot appear in the file and are
							// not indexed.
							if (!String.IsNullOrEmpty(tagName))
							{
								// Add throws if two derived classes share a tag name, so tag names
								// must be unique across descendants.
								derivedClasses.Add(tagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Tries to create a moniker instance from the xml reader.
		/// </summary>
		/// <remarks>This method just locates the XML tag correspoding to the current 
		/// DomainClassXmlSerializer and creates an instance of the corresponding domain element moniker.
		/// (If it finds a derived element it defers to that). However, it does not attempt to 
		/// set any properties on that moniker.
		/// </remarks>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check Arguments
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			#endregion

			Moniker monikerInstance = null;

			if ((!serializationContext.Result.Failed) &&
				(!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				#region Try to create instance of ourself
				string tagName = reader.LocalName;
				// MonikerTagName is empty here, so this branch only matches an empty local name;
				// in practice lookup falls through to derived classes.
				if (String.Compare(tagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					monikerInstance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				#endregion
				#region Else Try to create instance of derived classes
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(tagName, out derivedClass))
					{
						if (derivedClass != null)
						{
							StateGraphHasFlowElementsSerializer serializer =
								serializationContext.Directory.GetSerializer(derivedClass.Id)
								as StateGraphHasFlowElementsSerializer;

							// Derived serializers must override CreateMonikerInstance, since the
							// version in this class always throws.
							monikerInstance = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
				#endregion // Try to create instance of derived classes
			}
			return monikerInstance;
		}

		/// <summary>
		/// Create an instance of the relationship with placeholder roles assigned.
		/// </summary>
		/// <remarks>Normally subclasses will do monkier remapping safety checking and creation.
		/// By default, we do not allow monikerization for relationship classes.</remarks>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Links of this relationship are embedded in their parent and are never referenced by
			// moniker.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Constructs lookup table of info object for all derived classes indexed by moniker tag name
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(StateGraphHasFlowElements.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = baseClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in descendants)
				{
					DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (xmlSerializer != null)
					{
						string monikerTagName = xmlSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(monikerTagName))
						{
							// Unlike the instance table, abstract descendants are not filtered out
							// here; Add still throws on duplicate moniker tag names.
							derivedClassMonikers.Add(monikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a moniker for the given element out to XML
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region By default, we do not allow monikerization for relationship classes.
			// Writing a moniker only records a message in the serialization result and writes
			// nothing to the XML.
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "StateGraphHasFlowElements");
			#endregion
		}

		/// <summary>
		/// Write this element to xml.
		/// </summary>
		/// <param name="serializationContext">Context to serialize.</param>
		/// <param name="element">Element to serialize; Ignores other elements.</param>
		/// <param name="writer">Xml writer to write serialized data to.</param>
		/// <param name="rootElementSettings">null</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer,
			RootElementSettings rootElementSettings)
		{
			// Writing is not supported; only loading of saved files is handled by this serializer.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Writes out all custom attribute serializable properties per the DSL definition.
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Writes out all the model elements and model element collections per the DSL definition.
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Calculate the qualified name used to identify this element during serialization.  StateGraphHasFlowElements will be serialized inside its parents tag.
		/// </summary>
		/// <remarks>Common usage of this method is to construct the reference to this class in the XSD (e.g. 'type=Foo').</remarks>
		/// <param name="directory">A directory that can be used to help calculate the qualified name.</param>
		/// <param name="element">The element to calculate the qualified name for.</param>
		/// <returns>A string containing the qualified name of the element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Arguments
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion // Check Arguments

			StateGraphHasFlowElements stateGraphHasFlowElement = element as StateGraphHasFlowElements;
			ModelElement sourceRolePlayer;

			// Links have no name of their own; the qualified name comes from the owning state
			// graph, or is empty when the graph is not set.
			sourceRolePlayer = stateGraphHasFlowElement.StateGraph;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				return sourceRolePlayerSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}

			return string.Empty;
		}

		/// <summary>
		/// Return the monkier qualifier of the element.
		/// </summary>
		/// <remarks>Common usage of this method is construct the reference to this class in the XSD (e.g. 'ref=Foo').</remarks>
		/// <param name="directory">A directory that can be used to help calculate the qualified name.</param>
		/// <param name="element">The element to calculate the qualifier of the moniker for.</param>
		/// <returns></returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Arguments
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion // Check Arguments

			StateGraphHasFlowElements stateGraphHasFlowElement = element as StateGraphHasFlowElements;
			ModelElement sourceRolePlayer;

			// As with the qualified name, the moniker qualifier is taken from the owning state
			// graph, and is empty when there is none.
			sourceRolePlayer = stateGraphHasFlowElement.StateGraph;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				return sourceRolePlayerSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}

			return string.Empty;
		}

		/// <summary>
		/// SerializesId
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// Links are written without an Id attribute, since they are identified only by
				// their position inside the parent.
				return false;
			}
		}
		/// <summary>
		/// UsesFullForm
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return false;
			}
		}

		#endregion // DomainClassXmlSerializer implementations
	}
	#endregion // StateGraphHasFlowElementsSerializer
}
