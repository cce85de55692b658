using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;
using System.Xml;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Serializer used for the InterfaceHasOperation DomainRelationship class. Users
	/// with code that is called as part of the deserialization process can provide additional
	/// initialization and version support by overriding the Read() method of this class.
	/// The default implementation automatically loads the DomainRelationship information,
	/// source and target role players, and any child DomainRelationships.
	/// </summary>
	public class InterfaceHasOperationSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructor
		/// <summary>
		/// Standard constructor.
		/// </summary>
		public InterfaceHasOperationSerializer()
		{
		}
		#endregion // Constructor

		#region Overrides
		/// <summary>XML element tag for this element. This value should be 
		/// verified during the read process to make sure we are importing the
		/// correct data.</summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "InterfaceHasOperation"; }
		}

		/// <summary>XML element tag for monikers that point to this element.</summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}

		/// <summary>XML attribute name to use for moniker attributes that point to this element.</summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}

		/// <summary>
		/// Read the contents of a DomainRelationship element from an XML file, including any target role players, and
		/// any child relationships attached to the target role player.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">If non-null, this is a DomainRelationship that will be updated from Xml. Otherwise, a new DomainRelationship 
		/// will be created and default initialized before being updated from the Xml.</param>
		/// <param name="reader">Source XmlReader positioned on an element of this type.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Unlike the documented contract, a null element is refused here, so the caller always
			// has to create the link before calling Read.
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (reader == null)
				throw new ArgumentNullException("reader");

			// Assumes reader is positioned on the element start tag (i.e., XmlNodeType.Element)

			// Read all attributes on the element
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// A failure raised while reading attributes skips all child content, but the closing
			// Skip below still runs so the reader moves past this element.
			if (!serializationContext.Result.Failed)
			{
				// The non-XmlSerializable DomainProperties and the XmlSerializable Properties
				// are persisted and later read from XML attributes.
				// IMPORTANT: In cases where attribute based persistence for any property
				// has been disabled via one of the XmlPersistable tags or turning off code generation, 
				// the user must write code to handle that exception case. If in XmlReader.IsEmptyElement
				// case, will sometimes require explicit initialization of value.
				// For example, we may want certain properties to be set to default or other values
				// in the IsEmptyElement case. IsEmptyElement is set if the element tag, such as <element/>,
				// is self closing. This case is fairly common for non-containment relationships
				// that point to other elements in the model. The method shown here assumes that
				// the state of other properties from a previous relationship or default values are appropriate.

				// Read any child elements.
				if (!reader.IsEmptyElement)
				{
					// Reader should be positioned on the element start tag 
					// (i.e., reader.NodeType == XmlNodeType.Element)

					SerializationUtilities.SkipToFirstChild(reader);
					// Exactly one target role player is expected first; if none can be created, a
					// dangling relationship is reported, but reading goes on so later child
					// elements are still checked.
					ReadTargetRolePlayer(serializationContext, element, reader);

					// Stops as soon as the context has failed, the end of input is reached, or the
					// reader leaves element content, so the closing tag is left for the final Skip
					// below.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// Read ModelElement child elements.
						ReadElements(serializationContext, element, reader);

						// Code above should leave reader positioned at "</InterfaceHasOperation>" 
						// When creating new serializers or customizing this class, if a serializer is
						// responsible for reading zero or more XML tags and does not want to skip unknown
						// XML tags, then it must read all child tags.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// Report a false, non-terminating result for an element we do not recognize.
							ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

							// Skip the current element and any children.
							SerializationUtilities.Skip(reader);
							
							// The code should skip all XML attributes, elements, and child elements that
							// make up the "extra" content, then position the XmlReader at the appropriate
							// closing tag for this instance.
						}
					}
				}
				else
				{
					// A self-closing element carries no target role player, so the link has
					// nothing to point at and is reported as dangling instead of being left
					// half-built without a message.
					ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, this.XmlTagName);
				}
				// At this point, the XmlReader should be positioned at "</InterfaceHasOperation>" tag and we assume that the code called
				// Read() can process this Xml tag.
			}

			// Skip the end tag of the current element
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read the child target role player for a DomainRelationship, if any. This method is typically used to read either a contained element
		/// or a non-containing reference from an XML element. This may be overridden to customize the handling of a target element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Relationship being read into. May be null if the relationship
		/// was not instantiated by the serializer.</param>
		/// <param name="reader">Source XmlReader positioned on an element of this type.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (reader == null)
				throw new ArgumentNullException("reader");

			// Assumes reader is positioned on the child target element.
			ModelElement targetRolePlayer = null;
			// One serializer for the operation class is fetched before the loop and reused for
			// each child element it tries.
			DomainClassXmlSerializer domainXmlElementSerializer = serializationContext.Directory.GetSerializer(InterfaceOperation.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Returns null when the child tag is neither the operation tag nor one of its
				// subtype tags.
				targetRolePlayer = domainXmlElementSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (null != targetRolePlayer)
				{
					// The operation is attached before its own serializer reads it, so nested
					// content read into it already sits on a link whose target is set.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, InterfaceHasOperation.OperationDomainRoleId, targetRolePlayer);
					// The serializer is looked up again from the created element's actual class,
					// so a subtype of operation is read by its own serializer.
					DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					targetRolePlayerSerializer.Read(serializationContext, targetRolePlayer, reader);
					// Stops after the first target is created; any further sibling elements are
					// left to the loop in Read, which reports them as unexpected.
					break; // We only expect one. Anything else will be caught later as an unrecognized element
				}
				else
				{
					// If we do not know how to create the element, then we assume the extra element
					// is from a different version of the file format and allow the serialization context
					// to determine the proper action for dealing with unknown data based on a recognizable
					// status code.

					// Add a new, false, non-terminating result to represent a problem encountered reading the XmlElement.
					ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

					// Skip the current and move to the next element.
					SerializationUtilities.Skip(reader);
				}
			}
			// Stays null when the loop ends without creating anything, for example on the end of
			// input, a failed context, or when every child was unknown and skipped.
			if (null == targetRolePlayer)
			{
				// Reported as a non-terminating message, so the caller keeps reading the rest of
				// the file while the link stays without its operation.
				ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, this.XmlTagName);
			}
		}

		/// <summary>
		/// Read all properties in the <see cref="InterfaceHasOperation"/> element this is represented as
		/// an Xml attribute. This method is used to determine the value for each <see cref="XmlSerializableProperty"/>
		/// and all Non-XmlSerailizable <see cref="DomainProperty"/>correctly factoring in the
		/// Xml persistence settings for each property. These Xml
		/// values do not usually start with a capital to make it easier to distinguish Xml attributes
		/// from Xml Elements and DomainRelationship Properties.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">If non-null, this is a <see cref="DomainRelationship"/> that will be updated from Xml. Otherwise, a new element
		/// will be created and default initialized before being updated from the Xml.</param>
		/// <param name="reader">Source XmlReader positioned on an element of this type.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// No DomainProperties or XmlSerializableProperties
		}

		/// <summary>
		/// Read all nested elements in the <see cref="InterfaceHasOperation"/> element. These are represented
		/// as element subsets. Companion method to CreateElements. Subclasses that provide
		/// element subsets should override both methods.
		/// </summary>
		/// <remarks>The default implementation reports any Xml child elements as errors.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">If non-null, this is a <see cref="DomainRelationship"/> that will be updated from Xml. 
		/// Otherwise, a new element will be created and default initialized before being updated from the Xml.</param>
		/// <param name="reader">Source XmlReader positioned on an element of this type.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// No ElementSubsets
		}
		#endregion // Overrides

		#region IHasDerivedSerializer Implementation
		/// <summary>
		/// Create an instance of type DomainRelationship from a specific Xml tag name.
		/// Search for and create a DomainRelationship-derived type if one exists,
		/// otherwise, create this type.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Source XmlReader positioned on an element of this type.</param>
		/// <param name="partition">Target Partition.</param>
		/// <returns>DomainRelationship</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, /*derivedTypesOnly*/false);
		}

		/// <summary>
		/// Create an instance of <see cref="InterfaceHasOperation"/> from a specific Xml tag name.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Source XmlReader positioned on an element of this type.</param>
		/// <param name="partition">Target Partition.</param>
		/// <returns>ElementLink</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, /*derivedTypesOnly*/true) as ElementLink;
		}

		/// <summary>
		/// Shared by both public entry points; derivedTypesOnly decides whether the base tag itself
		/// may also match.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			// Stays null when the context has already failed, the reader is not on an element, or
			// the tag matches neither this link nor a known subtype; callers treat null as an
			// unknown element.
			ModelElement instance = null;

			// Assumes reader is positioned where we can read the xml tag name to determine concrete type.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string typeName = reader.LocalName;
				// The base tag is matched only when derived types are allowed;
				// TryCreateDerivedInstance passes true so a plain link tag creates nothing there
				// and only subtype tags can match.
				if (!derivedTypesOnly && String.Compare(typeName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table of subtype tags is built once per serializer instance on first use
					// and reused for every later element.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					DomainClassInfo elementType = null;
					// Look for class to inspect to determine type information
					if (derivedClasses.TryGetValue(typeName, out elementType) && (null != elementType))
					{
						// The subtype's serializer is cast to this class, so a registered subtype
						// serializer that does not derive from this one gives null here.
						InterfaceHasOperationSerializer derivedSerializer = serializationContext.Directory.GetSerializer(elementType.Id) as InterfaceHasOperationSerializer;
						instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			// If null was returned, then we found a valid element, but we don't
			// know how to construct one. Top level operations should terminate.
			return instance;
		}

		/// <summary>
		/// Create an instance of type <see cref="InterfaceHasOperation"/>. Typically, this method simply calls
		/// new. Exists for customization purposes. Override this method to wrap exceptions
		/// encountered during class instantiation. For example, if you wrap the ctor call with a 
		/// try/catch construct, then you can convert a CLR exception to an appropriate
		/// SerializationResult status code Failure() to allow users to customize behavior:
		/// <code>
		/// protected override DomainRelationship CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		/// { 
		///   try { return new InterfaceHasOperation( partition ); }
		///   catch ( OutOfMemoryException e )
		///   { ... }
		/// </code>
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Source XmlReader positioned on an element of this type.</param>
		/// <param name="partition">Target partition.</param>
		/// <returns>DomainRelationship</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// IMPORTANT: see remarks if subclass overrides.
			return new InterfaceHasOperation(partition, 
				RoleAssignment.CreatePlaceholderRoleAssignment(InterfaceHasOperation.InterfaceDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(InterfaceHasOperation.OperationDomainRoleId)
			);
		}

		// Local cache built on demand
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tags are compared with the current culture, the same rule used when matching the
			// base tag, so lookups and direct matches agree.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo type = domainDataDirectory.GetDomainClass(InterfaceHasOperation.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedTypes = type.AllDescendants;
			if (null != derivedTypes)
			{
				foreach (DomainClassInfo derivedType in derivedTypes)
				{
					Type derivedTypeClass = derivedType.ImplementationClass;
					// Abstract subtypes are left out because no instance of them can be created
					// from a tag.
					if (!derivedTypeClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedType.Id);
						if (null != serializer)
						{
							string tag = serializer.XmlTagName;
							// Subtypes whose serializer has no tag cannot be told apart in the
							// file and are not added.
							if (!string.IsNullOrEmpty(tag))
							{
								// Add throws if two concrete subtypes share one tag, so each
								// subtype tag has to be distinct.
								derivedClasses.Add(tag, derivedType);
							}
						}
					}
				}
			}
		}
		#endregion // IHasDerivedSerializer Implementation

		#region IHasDerivedMonikerSerializer Implementation
		// Local cache built on demand
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Create an instance of type DomainRelationship from a specific Xml tag name.
		/// Search for and create a DomainRelationship-derived type if one exists,
		/// otherwise, create this type.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Source XmlReader positioned on an element of this type.</param>
		/// <param name="sourceRolePlayer">Source element. If null, the source reference will
		/// remain unresolved.</param>
		/// <param name="relDomainClassId">Source relationship.</param>
		/// <param name="partition">Target Partition.</param>
		/// <returns>DomainRelationship</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader,  ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (partition == null)
				throw new ArgumentNullException("partition");

			// Assumes reader is positioned where we can read the xml tag name to determine concrete type.
			Moniker instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string typeName = reader.LocalName;
				// MonikerTagName here is empty, so this branch matches only an element whose local
				// name is also empty; other tags go to the subtype table.
				if (String.Compare(typeName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built on first use and then cached, in the same way as the table for full
					// elements.
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					
					DomainClassInfo elementType = null;
					// Look for class to inspect to determine type information
					if (derivedClassMonikers.TryGetValue(typeName, out elementType) && (null != elementType))
					{
						// Moniker creation is handed to the subtype's serializer, because
						// CreateMonikerInstance on this class always throws.
						InterfaceHasOperationSerializer derivedSerializer = serializationContext.Directory.GetSerializer(elementType.Id) as InterfaceHasOperationSerializer;
						instance = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			// If null was returned, then we found a valid element, but
			// we don't know how to construct one.
			return instance;
		}

		/// <summary>
		/// Create an instance of target type Moniker. Customization hook for derived classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Source XmlReader positioned on an element of this type.</param>
		/// <param name="sourceRolePlayer">Source element. If null, the source reference will
		/// remain unresolved.</param>
		/// <param name="relDomainClassId">Source relationship.</param>
		/// <param name="partition">Target partition.</param>
		/// <returns>Moniker</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// This link has no moniker form, so reaching this with the base tag ends the read with
			// an exception rather than a message.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Construct a derived type lookup table with a key of XmlTagName, value
		/// of ImplementationClass. Override as necessary.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Directory for type resolution.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the element table, abstract subtypes are not filtered out here; only the
			// presence of a moniker tag decides entry.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo type = domainDataDirectory.GetDomainClass(InterfaceHasOperation.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedTypes = type.AllDescendants;
			if (null != derivedTypes)
			{
				foreach (DomainClassInfo derivedType in derivedTypes)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedType.Id);
					if (null != serializer)
					{
						string tag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							// Add throws on a repeated moniker tag, so subtypes must use distinct
							// moniker tags.
							derivedClassMonikers.Add(tag, derivedType);
						}
					}
				}
			}
		}
		#endregion // IHasDerivedMonikerSerializer

		#region IHasCustomMonikerSerializer
		/// <summary>
		/// Write a relationship as a Xml moniker. Should only be called if relationship has a custom
		/// moniker scheme.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">DomainRelationship to serialize.</param>
		/// <param name="writer">Xml writer positioned where element should be written.</param>
		/// <param name="sourceRolePlayer">The source rolePlayer.For derived relationship serializers, 
		/// the all derived 
		/// serializers of role player serializers that match the relationship will be 
		/// given an opportunity to write a moniker for this relationship. The serializer 
		/// that is written out is the top-most serializer that handles the relationship. 
		/// If there are derived relationships with custom monikers then some of them may 
		/// never write there monikers because an ancestor will always be the first to be called.</param>
		/// <param name="relSerializer">The derived relationship serializer that got this first call to 
		/// this method, either moniker for this relationship.</param>
		/// <remarks>If the target element has been serialized already then a moniker will take precedence over
		/// a fully serialized element on subsequent serializations. </remarks>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Only a message is added to the context and nothing is written, so the output holds
			// no reference to this link.
			ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, XmlTagName);
		}
		#endregion // IHasCustomMonikerSerializer

		#region IDomainModelXmlSerializer Implementation

		/// <summary>
		/// Writing a single DomainRelationship instance directly to XML is not supported.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">DomainRelationship to serialize.</param>
		/// <param name="writer">Xml writer positioned where element should be written.</param>
		/// <param name="rootElementSettings">Options for on-demand population and XmlWriter reuse. Null OK, passed to Load APIs.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// The link is written only as part of its owning element, never on its own through
			// this call.
			throw new NotSupportedException();
		}

		/// <summary>AutoCounter version check and property assignment</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">InterfaceHasOperation to serialize.</param>
		/// <param name="writer">Xml writer positioned where element should be written.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// No properties
		}
		/// <summary>Write any nested children of parent element</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">parent of children to process.</param>
		/// <param name="writer">Xml writer positioned where element should be written.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// No ElementSubsets
		}
		#endregion // IDomainModelXmlSerializer Implementation

		#region Property Qualification Implementation
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");

			// The cast gives null for any element that is not this link, and the next line then
			// throws NullReferenceException, so callers must pass this link type.
			InterfaceHasOperation domainRelationship = element as InterfaceHasOperation;
			// The name is taken from the interface end, so every operation link under one
			// interface gets that interface's qualified name.
			ModelElement rolePlayer = domainRelationship.Interface;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, rolePlayer);
			}
			// An empty name is returned when the link has no interface yet, such as a placeholder
			// role before resolution.
			return String.Empty;
		}
		#endregion // Property Qualification Implementation

		#region IHasMonikerWithQualifier Implementation
		/// <summary>
		/// Returns the string used to qualify the moniker
		/// </summary>
		/// <param name="directory">Xml serializer directory</param>
		/// <param name="element">moniker target</param>
		/// <returns>Qualifier string</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			// As in CalculateQualifiedName, an element of another type gives null here and the
			// next line throws.
			InterfaceHasOperation domainRelationship = element as InterfaceHasOperation;
			ModelElement rolePlayer = domainRelationship.Interface;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				// The qualifier is passed on from the interface's own serializer, so the link and
				// its interface share one qualifier.
				return serializer.GetMonikerQualifier(directory, rolePlayer);
			}
			// Empty when the interface end is not set.
			return String.Empty;				
		}
		#endregion // IHasMonikerWithQualifier Implementation

		#region IHasQualifierSerializer Members

		/// <summary>
		/// Returns whether this serializer serializes this element's Id.
		/// </summary>
		/// <value>Returns false</value>
		public override bool SerializesId
		{
			// No Id attribute is read or written for the link, so it cannot be found again by Id
			// from the file.
			get { return false; }
		}

		/// <summary>
		/// Returns whether this serializer uses the full form.
		/// </summary>
		/// <value>Returns false.</value>
		public override bool UsesFullForm
		{
			// The short form is used, so element tags are not written with their full qualified
			// names.
			get { return false; }
		}

		#endregion
	}
} // End dorbevo.Modelling.ClassDiagrams namespace
