namespace dorbevo.Modelling.ClassDiagrams
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Drawing.Design;
	using System.Globalization;
	using System.Resources;
	using System.Security.Permissions;
	using System.Xml;
	using System.Xml.Schema;
	
	public class ModelAttributeSerializer : ClassModelElementSerializer
	{
		private Dictionary<String, DomainClassInfo> derivedClasses;
		private Dictionary<String, DomainClassInfo> derivedClassMonikers;
		
		#region Constructor
		
		public ModelAttributeSerializer()
		{
		}
		
		#endregion
		#region Overrides
		
		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.XmlTagName">DomainClassXmlSerializer.XmlTagName</see>.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "ModelAttribute";
			}
		}
		
		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.MonikerTagName">DomainClassXmlSerializer.MonikerTagName</see>.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "ModelAttributeMoniker";
			}
		}
		
		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.MonikerAttributeName">DomainClassXmlSerializer.MonikerAttributeName</see>.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return "Name";
			}
		}
		
		/// <summary>
		/// <para>
		/// Deserializes an element of the same type as is handled by this DomainClassXmlSerializer, from
		/// a current node of XmlTextReader. When returning, the reader will be positioned on the first
		/// node after this element's end-tag. If this serializer cannot read current node because of its type,
		/// no data should be read from XmlTextReader and DeserializationResult.Failed should be set.
		/// </para>
		/// </summary>
		/// <remarks>
		/// Read base class documentation for more information.
		/// <seealso cref="Read"/>
		/// </remarks>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Parameters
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
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Child elements are only read when attribute parsing succeeded and the element has
			// content. An empty element such as <ModelAttribute/> goes straight to the final skip.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// We are the first child of the parent element
				// Skip the element tag without verifying if it's the right name since
				// we already handled this in the TryCreateInstance
				SerializationUtilities.SkipToFirstChild(reader);
				#region EnforceClassOrder
				// The loop reads known child elements and skips anything ReadElements leaves
				// behind, reporting it as unexpected. It keeps going until a non-element node such
				// as the end tag is reached. This lets a file with extra elements still load.
				while (!serializationContext.Result.Failed && !reader.EOF &&  reader.NodeType == XmlNodeType.Element)
				{
					this.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF &&  reader.NodeType == XmlNodeType.Element)
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
				#endregion
			}
			// The reader always moves past this element's end tag, even after a failure. That way
			// the caller continues at the next sibling.
			SerializationUtilities.Skip(reader);
		}
		#endregion
		#region Support Methods
		
		/// <summary>
		/// Read the properties for the DomainClass in the XmlAttributes collection of the current XmlNode
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// The property assignments below assume the element really is a ModelAttribute. Any
			// other type would leave the cast null and throw on the first present attribute.
			ModelAttribute modelElement = element as ModelAttribute;
			if (!serializationContext.Result.Failed)
			{
				String stringValue = reader.GetAttribute("Type");
				// An absent attribute leaves the property at its current value. A value that
				// cannot be converted is reported as a warning and ignored rather than failing the
				// load.
				if (stringValue != null)
				{
					string tempValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(stringValue), out tempValue))
					{
						modelElement.Type = tempValue;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Type", typeof(string), stringValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				String stringValue = reader.GetAttribute("InitialValue");
				if (stringValue != null)
				{
					string tempValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(stringValue), out tempValue))
					{
						modelElement.InitialValue = tempValue;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "InitialValue", typeof(string), stringValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				String stringValue = reader.GetAttribute("Multiplicity");
				if (stringValue != null)
				{
					string tempValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(stringValue), out tempValue))
					{
						modelElement.Multiplicity = tempValue;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Multiplicity", typeof(string), stringValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				// The XML attribute name is "nameAndType" in lower camel case, unlike the other
				// attributes. Readers and writers must keep this spelling in step.
				String stringValue = reader.GetAttribute("nameAndType");
				if (stringValue != null)
				{
					string tempValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(stringValue), out tempValue))
					{
						modelElement.NameAndType = tempValue;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "nameAndType", typeof(string), stringValue);
					}
				}
			}
		}
		#endregion
		#region CreateInstance
		
		/// <summary>
		/// <para>
		/// Deserializes an element of the same type as is handled by this DomainClassXmlSerializer, from
		/// a current node of XmlTextReader. When returning, the reader will be positioned on the first
		/// node after this element's end-tag. If this serializer cannot read the current node because it is
		/// a different type of element, no data should be read from XmlTextReader and
		/// DeserializationResult.Failed not set. (This is used for polymorphic deserialization of
		/// element of derived types.)
		/// </para>
		/// </summary>
		/// <remarks>
		/// Read base class documentation for more information.
		/// <seealso cref="Read"/>
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader, expecting contained property element.</param>
		/// <param name="partition">DomainClass instances are created in context of a specific partition.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check Parameters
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
			ModelElement modelElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				String xmlName = reader.LocalName;
				// Tag names are compared with the current culture, and the lookup tables use the
				// same comparer. Changing one without the other would make matching inconsistent.
				if (String.Compare(xmlName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					modelElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Since we know only we can create instances of our type, we don't need to check
					// whether this type is a match
				
					// Get the lookup table that maps XML names to Domain subclasses
					if ( this.derivedClasses == null )
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
				
					DomainClassInfo domainClassInfo = null;
					// A tag that is neither this class's tag nor a known descendant's tag leaves
					// the result null and reads nothing. That lets the caller try other
					// serializers without the reader having moved.
					if (derivedClasses.TryGetValue(xmlName, out domainClassInfo) && domainClassInfo != null)
					{
						// Get an instance of the serializer to handle this derived class
						// This will be a generated Serializer class for that type
						ModelAttributeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as  ModelAttributeSerializer;
						// We are this element's base type. Have our derived type read the element.
						modelElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			
			}
			return modelElement;
		}
		
		/// <summary>
		/// <para>
		/// Deserializes an element of the same type as is handled by this DomainClassXmlSerializer, from
		/// a current node of XmlTextReader. When returning, the reader will be positioned on the first
		/// node after this element's end-tag. If this serializer cannot read the current node because it is
		/// a different type of element, no data should be read from XmlTextReader and
		/// DeserializationResult.Failed not set. (This is used for polymorphic deserialization of
		/// element of derived types.)
		/// </para>
		/// </summary>
		/// <remarks>
		/// Read base class documentation for more information.
		/// <seealso cref="Read"/>
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader, expecting contained property element.</param>
		/// <param name="partition">DomainClass instances are created in context of a specific partition.</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The element is created without property values. Read fills them in afterward from
			// the XML attributes.
			return new ModelAttribute( partition, new PropertyAssignment[0] );
		}
		#endregion
		#region Derived Class Support
		#region TryCreateMonikerInstance
		
		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.TryCreateMonikerInstance"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader, positioned at the start of the type being serialized.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">Relationship type.</param>
		/// <param name="partition">Target partition.</param>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check Parameters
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
			Moniker monikerReturn = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				String xmlName = reader.LocalName;
				if (String.Compare(xmlName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					monikerReturn = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Since we know only we can create instances of our type, we don't need to check
					// whether this type is a match
				
					// Get the lookup table that maps XML names to Domain subclasses
					if ( this.derivedClassMonikers == null )
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
				
					DomainClassInfo domainClassInfo = null;
					if (derivedClassMonikers.TryGetValue(xmlName, out domainClassInfo) && domainClassInfo != null)
					{
						// Get an instance of the serializer to handle this derived class
						// This will be a generated Serializer class for that type
						ModelAttributeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as  ModelAttributeSerializer;
						// Use derived serializer to create the moniker.
						monikerReturn = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			
			}
			return monikerReturn;
		}
		
		/// <summary>
		/// This method creates a moniker instance for this DomainClass.
		/// </summary>
		/// <remarks>
		/// The function is called only if CreatesMonikerForValueRole property is set, and the current XmlTextReader element is a tag of the same type as the tag associated with this DomainClassXmlSerializer.
		/// <br/>
		/// It creates a moniker for the instance, binding it to the context of the monikerize relationship through source element and relationship.
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader, positioned at the start of the type being serialized.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">Relationship type.</param>
		/// <param name="partition">Target partition.</param>
		/// <returns></returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A missing or empty Name attribute is reported, and no moniker is created, so the
			// reference stays unresolved instead of throwing.
			String stringValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(stringValue))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			// The relationship serializer turns the raw name into a moniker within the context of
			// the source element. It must be a DomainRelationshipXmlSerializer, or the call below
			// throws.
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker monikerReturn = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ModelAttribute.DomainClassId, stringValue, partition.Store);
			monikerReturn.Location = serializationContext.Location;
			// Line and column are recorded only when the reader tracks positions, so that
			// unresolved references can be reported at their place in the file.
			IXmlLineInfo lineInfoSink = reader as IXmlLineInfo;
			if (lineInfoSink != null)
			{
				monikerReturn.Line = lineInfoSink.LineNumber;
				monikerReturn.Column = lineInfoSink.LinePosition;
			}
			return monikerReturn;
		}
		#endregion
		#endregion
		#region Support Methods
		
		/// <summary>
		/// Create a lookup table that maps XML serialization names to specific DomainClasses
		/// </summary>
		/// <param name="domainDataDirectory">The DomainDataDirectory that contains the DomainClassInfo instances to construct the table</param>
		/// <returns>Dictionary keyed by XML serialization name that maps to the element's DomainClassInfo</returns>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<String, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisDomainClassInfo = domainDataDirectory.GetDomainClass(ModelAttribute.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = thisDomainClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach ( DomainClassInfo derivedDomain in descendants)
				{
					Type derivedDomainType = derivedDomain.ImplementationClass;
					// Abstract descendants are left out of the element table because no instance
					// of them can be created from XML. The moniker table below keeps them, since a
					// reference may still name an abstract type.
					if (!derivedDomainType.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomain.Id);
						if (derivedSerializer != null)
						{
							String derivedXmlName = derivedSerializer.XmlTagName;
							if (!String.IsNullOrEmpty(derivedXmlName))
							{
								// Track the XmlTagName with the DomainClass, not the serializer.
								// The Serializer could be a generated one which serializes all of
								// the DomainClasses or may be a custom serializer for a single class.
								// However, the serializers should not be registered for both the
								// base class and derived classes (unless they handle both types).
								this.derivedClasses.Add(derivedXmlName, derivedDomain);
							}
						}
					}
				}
			}
		}
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<String, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisDomainClassInfo = domainDataDirectory.GetDomainClass(ModelAttribute.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = thisDomainClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach ( DomainClassInfo derivedDomain in descendants)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomain.Id);
					if (derivedSerializer != null)
					{
						String derivedXmlName = derivedSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(derivedXmlName))
						{
							// Track the XmlTagName with the DomainClass, not the serializer.
							// The Serializer could be a generated one which serializes all of
							// the DomainClasses or may be a custom serializer for a single class.
							// However, the serializers should not be registered for both the
							// base class and derived classes (unless they handle both types).
							this.derivedClassMonikers.Add(derivedXmlName, derivedDomain);
						}
					}
				}
			}
		}
		#endregion
		#region Write
		
		/// <summary>
		/// Serialize an instance of this class in moniker form, when the element is not loaded.
		/// </summary>
		/// <remarks>
		/// Read base class documentation for more information.
		/// <seealso cref="WriteMoniker"/>
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element instance to serialize.</param>
		/// <param name="writer">Xml writer.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relSerializer">Serializer that serializes relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Check Parameters
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new ArgumentNullException("relSerializer");
			}
			#endregion
			// The written moniker text comes from the relationship serializer, so it matches what
			// MonikerizeReference expects on reading.
			String monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.Write"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">The XML writer used for serialization.</param>
		/// <param name="rootElementSettings">Settings that will be used to create the root element tag</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Check Parameters
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			#endregion
			// A namespace is written only when the root settings supply a non-empty one. Nested
			// elements pass null settings and inherit the default namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// The version is written with all four components, for example 1.0.0.0.
				writer.WriteAttributeString( "dslVersion", rootElementSettings.Version.ToString(4));
			}
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are skipped once writing attributes has failed, but the end tag is
			// still written so the XML stays well-formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Write the DomainProperties in the managed state of this DomainClass as Xml attributes
		/// </summary>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			ModelAttribute modelElement = element as ModelAttribute;
			// =============================================
			// Type
			// =============================================
			if (!serializationContext.Result.Failed)
			{
				String stringValue = modelElement.Type;
				if (!serializationContext.Result.Failed && stringValue != null)
				{
					// An empty string counts as the default, so it is omitted unless the context
					// asks for defaults. A null value is never written.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, string.Empty) != 0)
					{
						writer.WriteAttributeString("Type", stringValue);
					}
				}
			}
			// =============================================
			// InitialValue
			// =============================================
			if (!serializationContext.Result.Failed)
			{
				String stringValue = modelElement.InitialValue;
				if (!serializationContext.Result.Failed && stringValue != null)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, string.Empty) != 0)
					{
						writer.WriteAttributeString("InitialValue", stringValue);
					}
				}
			}
			// =============================================
			// Multiplicity
			// =============================================
			if (!serializationContext.Result.Failed)
			{
				String stringValue = modelElement.Multiplicity;
				if (!serializationContext.Result.Failed && stringValue != null)
				{
					// The default multiplicity is "1", compared ordinally. "1" is omitted on
					// write, and reading an absent attribute must give back the same default.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, "1") != 0)
					{
						writer.WriteAttributeString("Multiplicity", stringValue);
					}
				}
			}
			// =============================================
			// NameAndType
			// =============================================
			if (!serializationContext.Result.Failed)
			{
				String stringValue = modelElement.NameAndType;
				if (!serializationContext.Result.Failed && stringValue != null)
				{
					// NameAndType is written whenever it is non-null, even when empty, because
					// there is no default check here.
					writer.WriteAttributeString("nameAndType", stringValue);
				}
			}
		}
		#endregion
		/// <summary>
		/// Builds the path-style reference used for monikers by appending this attribute's Name to
		/// the qualified name of the element that embeds it. With an embedding name
		/// "Model/Customer" and an attribute "Id", the result is "/Model/Customer/Id" when the
		/// embedding name is not already fully qualified. When the embedding name is already fully
		/// qualified, no leading slash is added and the result is "&lt;embedding&gt;/Id". With no
		/// embedding element, or an empty embedding name, the result is "/Id".
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Check Parameters
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}

			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			ModelAttribute thisElement = element as ModelAttribute;

			// Calculate the name of the root for the moniker
			string elementMonikerRoot = thisElement.Name;

			// Get the qualified name of the embedding
			string embeddingMonikerRoot = null;
			// The recursion walks up the embedding chain, so each level prefixes its parent's
			// name. The result depends on every ancestor's serializer being registered in the
			// directory.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(thisElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				embeddingMonikerRoot = embeddingSerializer.CalculateQualifiedName(directory, embeddingElement);
			}

			// Return the combined name
			if (string.IsNullOrEmpty(embeddingMonikerRoot))
			{
				// An unembedded attribute still gets a leading slash, so that its name resolves
				// from the root.
				return string.Format(CultureInfo.CurrentCulture, "/{0}", elementMonikerRoot);
			}

			if (SimpleMonikerResolver.IsFullyQualified(embeddingMonikerRoot))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", embeddingMonikerRoot, elementMonikerRoot);
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", embeddingMonikerRoot, elementMonikerRoot);
			}
		}

		/// <summary>
		/// The qualifier comes entirely from the embedding chain, because an attribute adds nothing
		/// of its own. An element with no embedding element yields an empty qualifier.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Check Parameters
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}

			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}

			ModelAttribute thisElement = element as ModelAttribute;

			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(thisElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return embeddingSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}
	}
}
