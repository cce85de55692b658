#pragma warning disable 1591
namespace dorbevo.Modelling.Components
{
	
	
	/// <summary>Serializes InPort instances</summary>
	public class InPortSerializer : ComponentPortSerializer
	{
		/// <summary>
		/// Lookup from an element tag name to a concrete subclass of InPort. It stays null until
		/// the first element whose tag is not "inPort" is read, and then it is filled once and
		/// reused.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		
		/// <summary>
		/// Lookup from a moniker tag name to a subclass of InPort. It is built lazily and kept
		/// apart from derivedClasses because moniker tags and element tags are different names.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		
		/// <summary>InPort serializer constructor</summary>
		public InPortSerializer() : 
				base()
		{
		}
		
		/// <summary>Xml tag name</summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// This tag is what TryCreateInstance matches to build a plain InPort. Changing it
				// stops files saved under the old tag from loading as InPort.
				return "inPort";
			}
		}
		
		/// <summary>Force an exact match on the type for monikers.</summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// A reference is written under this tag and read back only through an exact match
				// on it, so a reference to a subclass is written under that subclass's own moniker
				// tag.
				return "inPortMoniker";
			}
		}
		
		/// <summary>Moniker attribute name</summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The attribute that holds the serialized reference. WriteMoniker writes it and
				// CreateMonikerInstance reads it, so the two must stay the same name.
				return "name";
			}
		}
		
		/// <summary>Implements IDomainModelXmlSerializer.Read.</summary>
		/// <remarks>Precondition: the current XmlReader is pointing at the start
		/// tag of a GenericElement instance.
		/// Postcondition: the current XmlReader is pointing at the end tag of
		/// a GenericElement instance.</remarks>
		/// <param name="serializationContext">Ambient serialization context</param>
		/// <param name="element">Element to deserialize into</param>
		/// <param name="reader">Xml reader to read serialized data from.
		/// The reader must be positioned on the opening tag _of_ this
		/// element instance, which is guaranteed to be in the correct
		/// namespace.  When this method returns, the reader will be
		/// positioned on the same depth opening or closing tag.
		/// </param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			if ((null == serializationContext))
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if ((null == element))
			{
				throw new global::System.ArgumentNullException("element");
			}
			if ((null == reader))
			{
				throw new global::System.ArgumentNullException("reader");
			}
			// These ReadPropertiesFromAttributes calls are generated for
			// inherited properties. ReadPropertiesFromAttributes
			// does nothing if this element does not inherit any property
			// that was loaded from the file being read.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// An empty element such as <inPort/> has no children, and after a failure nothing more
			// is read. Either way, control falls through to the final Skip.
			if (((serializationContext.Result.Failed
						|| reader.IsEmptyElement) 
						== false))
			{
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
				// Every pass must move the reader forward or leave the loop. ReadElements consumes
				// the children it knows, and anything else is reported and skipped below.
				while (((serializationContext.Result.Failed 
								|| (reader.EOF 
								|| (reader.NodeType != global::System.Xml.XmlNodeType.Element))) 
								== false))
				{
					this.ReadElements(serializationContext, element, reader);
					if (((serializationContext.Result.Failed 
									|| (reader.EOF 
									|| (reader.NodeType != global::System.Xml.XmlNodeType.Element))) 
									== false))
					{
						// ReadElements stopped on an element it does not know. The load reports it
						// as unexpected and skips the element so that the later children are still
						// read.
						global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
			// This moves the reader past the end tag, or past the empty element, so the caller
			// finds it on the next sibling.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		
		/// <summary>Look at the element being read and attempt
		/// to create a custom instance of it through TryCreateInstance</summary>
		/// <param name="serializationContext">SerializationContext in which context this occurs</param>
		/// <param name="reader">reader</param>
		/// <param name="partition">Partition this request occurred in</param>
		/// <returns>Instance of InPort or a derived class if this element being read reads in a derived type instance.  Null if no match was found.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if ((null == serializationContext))
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if ((null == reader))
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if ((null == partition))
			{
				throw new global::System.ArgumentNullException("partition");
			}
			global::Microsoft.VisualStudio.Modeling.ModelElement newElement = null;
			if (((serializationContext.Result.Failed 
						|| (reader.EOF 
						|| (reader.NodeType != global::System.Xml.XmlNodeType.Element))) 
						== false))
			{
				string nodeName = reader.LocalName;
				// An exact tag match creates the base class. Any other tag is looked up among the
				// concrete subclasses.
				if ((0 == global::System.String.Compare(nodeName, XmlTagName, global::System.StringComparison.CurrentCulture)))
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if ((this.derivedClasses == null))
					{
						// The table is built on first use and never rebuilt. Its contents come
						// from the DomainDataDirectory of the first partition seen.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// An unknown tag leaves newElement null, and the caller takes that as "not an
					// InPort".
					if (((this.derivedClasses.TryGetValue(nodeName, out derivedClass) 
								&& (null != derivedClass)) 
								== true))
					{
						// Only serializers of subclasses of InPort are entered in the table, so
						// this cast is expected to succeed. The subclass serializer then builds
						// its own type.
						global::dorbevo.Modelling.Components.InPortSerializer serializer = (serializationContext.Directory.GetSerializer(derivedClass.Id) as global::dorbevo.Modelling.Components.InPortSerializer);
						newElement = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newElement;
		}
		
		/// <summary>Create an instance of the default implementation of this element</summary>
		/// <param name="serializationContext">SerializationContext in which context this occurs</param>
		/// <param name="reader">reader</param>
		/// <param name="partition">Partition this request occurred in</param>
		/// <returns>Instance of the default class for this serializer</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The element is created with no property values. Read fills them in afterwards from
			// the attributes and the children.
			return new global::dorbevo.Modelling.Components.InPort(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[0]);
		}
		
		/// <summary>Lazily construct the lookup table for derived classes</summary>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// The table uses the same culture-sensitive comparison as the exact-tag check in
			// TryCreateInstance, so both paths treat tag names alike.
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.Components.InPort.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if ((allDescendants != null))
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in allDescendants)
				{
					// An abstract class cannot be instantiated, so it gets no element tag. Such
					// classes still appear in the moniker table, because a reference only needs a
					// type to resolve against.
					if ((derivedClassInfo.ImplementationClass.IsAbstract == false))
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if ((null != serializer))
						{
							string tagName = serializer.XmlTagName;
							if ((string.IsNullOrEmpty(tagName) == false))
							{
								// Dictionary.Add throws if two concrete subclasses report the same
								// tag name, so each subclass needs a distinct XmlTagName.
								this.derivedClasses.Add(tagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		
		/// <summary>Look at the current element being read and attempt
		/// to create a custom instance of it through TryCreateMonikerInstance</summary>
		/// <param name="serializationContext">SerializationContext in which context this occurs</param>
		/// <param name="reader">reader</param>
		/// <param name="sourceRolePlayer">The source object that plays the embedding role</param>
		/// <param name="relDomainClassId">The relationship type that relates the two monikerized elements</param>
		/// <param name="partition">Partition this request occurred in</param>
		/// <returns>A moniker for an instance of InPort or a derived class if this element being read reads in a derived type.  Null if derived type
		/// was not found.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if ((null == serializationContext))
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if ((null == reader))
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if ((null == sourceRolePlayer))
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if ((null == partition))
			{
				throw new global::System.ArgumentNullException("partition");
			}
			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (((serializationContext.Result.Failed 
						|| (reader.EOF 
						|| (reader.NodeType != global::System.Xml.XmlNodeType.Element))) 
						== false))
			{
				string nodeName = reader.LocalName;
				// Only the exact moniker tag gives a reference to the base class. Subclass moniker
				// tags are sent to the serializer of that subclass.
				if ((0 == global::System.String.Compare(nodeName, MonikerTagName, global::System.StringComparison.CurrentCulture)))
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if ((this.derivedClassMonikers == null))
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// An unrecognised moniker tag returns null without reporting anything. The
					// caller decides whether that is an error.
					if (((this.derivedClassMonikers.TryGetValue(nodeName, out derivedClass) 
								&& (null != derivedClass)) 
								== true))
					{
						global::dorbevo.Modelling.Components.InPortSerializer serializer = (serializationContext.Directory.GetSerializer(derivedClass.Id) as global::dorbevo.Modelling.Components.InPortSerializer);
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		
		/// <summary>Create an instance of the default implementation of a moniker to this element</summary>
		/// <param name="serializationContext">SerializationContext in which context this occurs</param>
		/// <param name="reader">reader</param>
		/// <param name="sourceRolePlayer">The source object that plays the embedding role</param>
		/// <param name="relDomainClassId">The relationship type that relates the two monikerized elements</param>
		/// <param name="partition">Partition this request occurred in</param>
		/// <returns>Moniker to an instance of the default class for this serializer</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// A missing attribute gives null, and both null and an empty string are treated as a
			// missing moniker below.
			string serializedReference = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (string.IsNullOrEmpty(serializedReference))
			{
				// The load reports a missing moniker and returns null instead of throwing, so
				// loading can go on and gather further messages.
				global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			else
			{
				global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = (serializationContext.Directory.GetSerializer(relDomainClassId) as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer);
				// The reference is not resolved here. The relationship serializer returns a
				// moniker that is resolved later against the store. It is looked up as InPort even
				// when a subclass serializer called this method.
				global::Microsoft.VisualStudio.Modeling.Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, global::dorbevo.Modelling.Components.InPort.DomainClassId, serializedReference, partition.Store);
				// The file, line and column are recorded so that a reference which later fails to
				// resolve can be reported at its place in the file. Line info exists only when the
				// reader implements IXmlLineInfo.
				moniker.Location = serializationContext.Location;
				global::System.Xml.IXmlLineInfo lineInfoReader = (reader as global::System.Xml.IXmlLineInfo);
				if ((null != lineInfoReader))
				{
					moniker.Line = lineInfoReader.LineNumber;
					moniker.Column = lineInfoReader.LinePosition;
				}
				return moniker;
			}
		}
		
		/// <summary>Lazily construct the lookup table for derived classes</summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.Components.InPort.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if ((allDescendants != null))
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in allDescendants)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if ((null != serializer))
					{
						string tagName = serializer.MonikerTagName;
						if ((string.IsNullOrEmpty(tagName) == false))
						{
							// This fills the table with the same Add as the element table, so a
							// duplicate moniker tag among subclasses throws here as well.
							this.derivedClassMonikers.Add(tagName, derivedClassInfo);
						}
					}
				}
			}
		}
		
		/// <summary>Serialize a moniker to the specified element</summary>
		/// <param name="serializationContext">SerializationContext in which context this occurs</param>
		/// <param name="element">Element to serialize. Element must not be null. Element cannot be moniked or written</param>
		/// <param name="writer">Xml writer</param>       
		/// <param name="sourceRolePlayer">Element that is the source endpoint of the relationship. For intra-referenced relationships in roles that are serialized as part of the parent element this may be the same as targetElement</param>
		/// <param name="relSerializer">Serializer of relationship type used to connect the source and target</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			if ((null == serializationContext))
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if ((null == element))
			{
				throw new global::System.ArgumentNullException("element");
			}
			if ((null == writer))
			{
				throw new global::System.ArgumentNullException("writer");
			}
			if ((null == sourceRolePlayer))
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if ((null == relSerializer))
			{
				throw new global::System.ArgumentNullException("relSerializer");
			}
			// The relationship serializer decides the reference text, such as a qualified name,
			// and this method only wraps it in the moniker tag and attribute.
			string serializedRef = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, serializedRef);
			// Write out element
			writer.WriteEndElement();
		}
		
		/// <summary>Implements IDomainModelXmlSerializer.Write.</summary>
		/// <remarks>Precondition: The XmlWriter is pointing at a location that
		/// allows an element with the tag name XmlTagName to be written.</remarks>
		/// <param name="serializationContext">Ambient serialization context</param>
		/// <param name="element">Element to serialize</param>
		/// <param name="writer">Xml writer to save data to</param>
		/// <param name="rootElementSettings">Non null if this is the root element</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			if ((null == serializationContext))
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if ((null == element))
			{
				throw new global::System.ArgumentNullException("element");
			}
			if ((null == writer))
			{
				throw new global::System.ArgumentNullException("writer");
			}
			// Only the root element carries the schema namespace. Nested elements are written
			// without a namespace and take the default namespace of the enclosing document.
			if (((rootElementSettings != null) 
						&& ((string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace) == false) == true)))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			// write out the dsl version if this is the root element
			if (((rootElementSettings != null) 
						&& ((null != rootElementSettings.Version) == true)))
			{
				// ToString(4) writes all four parts of the version, for example 1.0.0.0. The
				// attribute is written only on the root element, before any other attribute.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Once writing the attributes has failed, the children are not written. The end tag is
			// still written so the XML stays well formed.
			if ((serializationContext.Result.Failed == false))
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		
		/// <summary>Calculates the qualified name of the specified element</summary>
		/// <param name="directory">The directory.</param>
		/// <param name="element">Must not be null</param>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if ((null == directory))
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if ((null == element))
			{
				throw new global::System.ArgumentNullException("element");
			}
			// The as cast gives null for an element that is not an InPort, and the next line would
			// then throw. Callers must pass an InPort.
			global::dorbevo.Modelling.Components.InPort modelElement = (element as global::dorbevo.Modelling.Components.InPort);
			string sName = modelElement.Name;
			string qualifierMoniker = null;
			// See if there is an element that embeds us
			global::Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(modelElement);
			// EmbeddingInCharge relationship through elementBinary can get us here with a null parent.
			if ((null != embeddingElement))
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer embeddingElementSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				qualifierMoniker = embeddingElementSerializer.CalculateQualifiedName(directory, embeddingElement);
			}
			// An empty qualifier from the parent is treated like having no parent, so the name
			// becomes "/name".
			if ((string.IsNullOrEmpty(qualifierMoniker) == true))
			{
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "/{0}", sName);
			}
			else
			{
				// A fully qualified parent name is joined directly, for example "/C1" with "P1"
				// gives "/C1/P1". Otherwise a leading slash is added, for example "C1" gives
				// "/C1/P1".
				if ((global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(qualifierMoniker) == true))
				{
					return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", qualifierMoniker, sName);
				}
				else
				{
					return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", qualifierMoniker, sName);
				}
			}
		}
		
		/// <summary>Returns the qualifier of a monikerized element that is currently being serialized</summary>
		/// <param name="element">The element involved in the monikerzied relationship.</param>
		/// <param name="directory">The directory.</param>
		/// <returns>Value to use for the second part of the name "elementName/qualifier"</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if ((null == directory))
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if ((null == element))
			{
				throw new global::System.ArgumentNullException("element");
			}
			global::dorbevo.Modelling.Components.InPort modelElement = (element as global::dorbevo.Modelling.Components.InPort);
			// See if there is an element that embeds us
			global::Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(modelElement);
			// The qualifier is taken from the nearest embedding ancestor that has one. An element
			// with no embedding parent gives an empty qualifier.
			if ((null != embeddingElement))
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer embeddingElementSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return embeddingElementSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}
	}
}
#pragma warning restore 1591
