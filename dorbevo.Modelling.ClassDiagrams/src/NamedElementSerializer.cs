using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// NamedElement domain class custom serializer.
	/// </summary>
	[SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.ToLower", Justification = "Generated code.")]
	public class NamedElementSerializer : DomainClassXmlSerializer
	{
		#region Constructor

		/// <summary>
		/// NamedElement domain class custom serializer.
		/// </summary>
		public NamedElementSerializer()
			: base()
		{
		}

		#endregion

		#region Public overrides

		/// <summary>
		/// Xml tag name for this element. Will return string.Empty if 
		/// this domain class does not have a default XML serialization format
		/// supported. Derived element serializers are required to override this
		/// and return an appropriate tag name.
		/// NamedElement
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// MonikerTagName.
		/// Xml tag name for the moniker used to reference this element.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// MonikerttributeName.
		/// Xml attribute name under which to persist the Id of this element.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// A serializer must override this method to deserialize an 
		/// instance of an element from an Xml stream. This method is
		/// called after an element instance has been created by a call
		/// to CreateInstance() and the following are initialized on the serializer instance:
		///   _instance
		///   _serializationContext
		///   _nextRuleIndex (caller must set to 0 initially)
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element instance. This is a specific instance created by a serializer.</param>
		/// <param name="reader">Xml stream to read from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// NamedElement does not support default serialization; derived element serializers are
			// expected to override ReadPropertiesFromAttributes and ReadElements instead of 
			// overriding this method.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Called to read all the attributes for a given Xml fragment representing the element instance. 
		/// If the attribute is a property to be persisted as an attrib, include that in this method, 
		/// otherwise create custom elements as required for persisting non-attribute properties.
		/// NamedElement
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element instance. This is a specific instance created by a serializer.</param>
		/// <param name="reader">Xml stream to read from.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#pragma warning disable 219 // The variable is assigned but its value is never used
			// A non-NamedElement argument leaves instance null, and the property reads below would
			// then throw.
			NamedElement instance = element as NamedElement;
			#pragma warning restore 219 // The variable is assigned but its value is never used

			// Each attribute is read only while no earlier error has failed the result, so one bad
			// value stops the rest.
			if (!serializationContext.Result.Failed)
			{
				string nameValue = reader.GetAttribute("Name");
				// A missing attribute leaves the property at its current value rather than
				// clearing it.
				if (nameValue != null)
				{
					string parsedNameValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(nameValue), out parsedNameValue))
					{
						instance.Name = parsedNameValue;
					}
					else
					{
						// A value that cannot be parsed is reported and skipped instead of failing
						// the load.
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Name", typeof(string), nameValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				// The attribute name is lower case here, unlike Name; it must match what
				// WritePropertiesAsAttributes writes.
				string descriptionValue = reader.GetAttribute("description");
				if (descriptionValue != null)
				{
					string parsedDescriptionValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(descriptionValue), out parsedDescriptionValue))
					{
						instance.Description = parsedDescriptionValue;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "description", typeof(string), descriptionValue);
					}
				}
			}
		}
		/// <summary>
		/// Called to read the element children of a given Xml fragment representing the element instance representing the element instance.
		/// NamedElement
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element instance. This is a specific instance created by a serializer.</param>
		/// <param name="reader">Xml stream to read from.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// A serializer must override this method to create an instance of an element from an Xml stream. 
		/// If this serializer represents an element that has sub-types, the most derived element's serializer's 
		/// TryCreateInstance method is called first, until one not containing a sub-tag is found. 
		/// If this method returns null, the caller must look to other serializers that might handle it.
		/// NamedElement
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml stream to read from.</param>
		/// <param name="partition">Partition to use when creating instance</param>
		/// <returns>ModelElement instance that this serializer knows to create</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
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
			ModelElement newElement = null;
			if((!serializationContext.Result.Failed) && (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				string nodeName = reader.LocalName;
				// The lookup table is built lazily on first use and then kept for the life of this
				// serializer.
				if (this.derivedClasses == null)
				{
					ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				DomainClassInfo domainClass = null;
				// The element tag picks the concrete derived class; an unknown tag returns null so
				// the caller can try other serializers.
				if (derivedClasses.TryGetValue(nodeName, out domainClass) &&
					domainClass != null)
				{
					NamedElementSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as NamedElementSerializer;
					// The derived class's own serializer creates the instance, since NamedElement
					// itself is abstract.
					newElement = serializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return newElement;
		}

		/// <summary>
		/// Called from TryCreateInstance to create an instance of this class if the serializer determined 
		/// this serializer can handle it. Not used since NamedElement is abstract.
		/// </summary>
		/// <returns>ModelElement instance that this serializer knows to create</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tags are matched with current-culture comparison rather than ordinal.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(NamedElement.DomainClassId);
			var derivedClassInfos = rootClass.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (var derivedClass in derivedClassInfos)
				{
					Type derivedClassType = derivedClass.ImplementationClass;
					// Abstract classes cannot be instantiated, so they get no entry.
					if (!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if(derivedSerializer != null)
						{
							string derivedClassXmlTagName = derivedSerializer.XmlTagName;
							// Serializers without a tag, such as this one, are left out of the
							// table.
							if(!String.IsNullOrEmpty(derivedClassXmlTagName))
							{
								// Add throws if two derived classes share a tag name.
								this.derivedClasses.Add(derivedClassXmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// A serializer must override this method to create an instance of an 
		/// Xml moniker from an Xml stream. If this serializer represents a moniker 
		/// that has sub types, the most derived serializer is called first to create
		/// the moniker and then if that returns null the serializers of the base classes are
		/// called until one returns a non-null result.
		/// NamedElement
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml stream to read from.</param>
		/// <param name="sourceRolePlayer">Element instance that is the source of the relationship alias. Since monikers are aliases to relationships, they must have a source.</param>
		/// <param name="relDomainClassId">DomainClass Id of the relationship that this Moniker is aliaising.</param>
		/// <param name="partition">Partition to use when creating instance</param>
		/// <returns>Moniker instance that this serializer knows to create</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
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
			Moniker newMoniker = null;
			if((!serializationContext.Result.Failed) && (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				string nodeName = reader.LocalName;
				// A separate table is kept because moniker tags differ from element tags and
				// abstract classes are not excluded here.
				if (this.derivedClassMonikers == null)
				{
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				DomainClassInfo domainClass = null;
				if (derivedClassMonikers.TryGetValue(nodeName, out domainClass) &&
					domainClass != null)
				{
					NamedElementSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as NamedElementSerializer;
					newMoniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return newMoniker;
		}

		/// <summary>
		/// Called from TryCreateMonikerInstance to create an instance of this class if the serializer determined 
		/// this serializer can handle it. Since NamedElement is abstract, this method will 
		/// create an instance requiring the moniker to be resolved by SimpleMonikerResolver.
		/// When this occurs, the resolver will search for an element of the lowest possible element type in the parent 
		/// diagram. If that search fails it will look at the parents, followed by the root element.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml stream to read from.</param>
		/// <param name="sourceRolePlayer">Element instance that is the source of the relationship alias. Since monikers are aliases to relationships, they must have a source.</param>
		/// <param name="relDomainClassId">DomainClass Id of the relationship that this Moniker is aliaising.</param>
		/// <param name="partition">Partition to use when creating instance</param>
		/// <returns>Moniker instance that this serializer knows to create</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// A missing or empty moniker attribute is reported and yields no moniker instead of an
			// unresolved reference.
			if (String.IsNullOrEmpty(monikerValue))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The reference is typed as NamedElement, which leaves it to the resolver to find the
			// concrete element by name.
			Moniker newMoniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, NamedElement.DomainClassId, monikerValue, partition.Store);
			// Location, line and column are recorded so a failed resolution can point at the
			// source position.
			newMoniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				newMoniker.Line = lineInfo.LineNumber;
				newMoniker.Column = lineInfo.LinePosition;
			}
			return newMoniker;
		}
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(NamedElement.DomainClassId);
			var derivedClassInfos = rootClass.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (var derivedClass in derivedClassInfos)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if(derivedSerializer != null)
					{
						string derivedClassXmlMonikerTagName = derivedSerializer.MonikerTagName;
						if(!String.IsNullOrEmpty(derivedClassXmlMonikerTagName))
						{
							this.derivedClassMonikers.Add(derivedClassXmlMonikerTagName, derivedClass);
						}
					}
				}
			}
		}
		/// <summary>
		/// Serialize an instance of this element as a moniker. Called when a moniker
		/// is used to refer to an element other than it's parent.
		/// NamedElement
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element instance.</param>
		/// <param name="writer">Xml stream to write to.</param>
		/// <param name="sourceRolePlayer">Source role player of the relationship for which the target is a moniker</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer instance that is persisting the relationship</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// NamedElement cannot be written as a moniker; an error is reported instead of writing
			// anything.
			ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "NamedElement");
		}
		/// <summary>
		/// A serializer must override this method to serialize an instance of an 
		/// element to an Xml stream. This method is called after a Xml element 
		/// has been opened relative to the Xml stream.
		/// NamedElement
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element instance. This is a specific instance of a domain class created by a serializer.</param>
		/// <param name="writer">Xml stream to write to.</param>
		/// <param name="rootElementSettings">settings relevant to root elements</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// NamedElement does not support default serialization; derived element serializers are
			// expected to override WritePropertiesAsAttributes and WriteElements instead of 
			// overriding this method.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Called to write all the attributes of a given Xml element that corresponds to the 
		/// element instance being serialized. If the domain class has attributes to be persisted 
		/// then include them here, otherwise define custom elements as needed to persist 
		/// non-attribute properties.
		/// NamedElement
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element instance. This is a specific instance of a domain class created by a serializer.</param>
		/// <param name="writer">Xml stream to write to.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			#pragma warning disable 219 // The variable is assigned but its value is never used
			NamedElement instance = element as NamedElement;
			#pragma warning restore 219 // The variable is assigned but its value is never used

			if (!serializationContext.Result.Failed)
			{
				string nameValue = instance.Name;
				if (!serializationContext.Result.Failed)
				{
					// The name is always written, even when empty, while the description is
					// written only when it has text.
					writer.WriteAttributeString("Name", nameValue);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string descriptionValue = instance.Description;
				// An empty or null description writes no attribute; on read a missing attribute
				// leaves the property unchanged.
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(descriptionValue))
				{
					writer.WriteAttributeString("description", descriptionValue);
				}
			}
		}
		/// <summary>
		/// Called to write inner XML elements of a given Xml element that corresponds to the 
		/// element instance being serialized.
		/// NamedElement
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element instance. This is a specific instance of a domain class created by a serializer.</param>
		/// <param name="writer">Xml stream to write to.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Default implementation of CalculateQualifiedName.
		/// NamedElement
		/// </summary>
		/// <param name="directory">XmlSerializerDirectory instance</param>
		/// <param name="element">ModelElement instance</param>
		/// <returns>string</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			NamedElement namedElement = element as NamedElement;
			string name = namedElement.Name;
			string qualifier = null;
			// The name is qualified by the chain of embedding elements, each supplying its own
			// qualified name.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(namedElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				qualifier = serializer.CalculateQualifiedName(directory, embeddingElement);
			}

			// With no qualifier the result is root-relative, e.g. name Foo gives "/Foo".
			if (String.IsNullOrEmpty(qualifier))
			{
				return String.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}", name);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(qualifier))
			{
				return String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", qualifier, name);
			}
			else
			{
				// Otherwise a leading slash is added, e.g. "Root" and Foo give "/Root/Foo".
				return String.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", qualifier, name);
			}
		}

		/// <summary>
		/// Default implementation of GetMonikerQualifier.
		/// NamedElement
		/// </summary>
		/// <param name="directory">XmlSerializerDirectory instance</param>
		/// <param name="element">ModelElement instance</param>
		/// <returns>string</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			NamedElement namedElement = element as NamedElement;
			// The qualifier comes from the outermost embedding element reached through this
			// recursion; an element with no embedding parent gives an empty qualifier.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(namedElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return String.Empty;
		}
		#endregion

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
	}
}
