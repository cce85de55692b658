using System;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Globalization;

namespace dorbevo.Modelling.Components {
	/// <summary>
	/// DomainClassXmlSerializer for ComponentPortShape
	/// </summary>
	public class ComponentPortShapeSerializer : NodeShapeSerializer
	{
		/// <summary>
		/// A Dictionary holding class derived from ComponentPortShape
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// A Dictionary holding class monikers derived from ComponentPortShape
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Creates a new ComponentPortShapeSerializer object
		/// </summary>
		public ComponentPortShapeSerializer() : base()
		{
		}

		/// <summary>
		/// Returns the XML tag name of ComponentPortShape
		/// </summary>
		public override string XmlTagName
		{
			// An empty tag name means no element name matches this class itself; instances are
			// created only through derived-class tags.
			[DebuggerStepThrough]
			get { return @""; }
		}

		/// <summary>
		/// Returns the XML tag name used during monikerization of ComponentPortShape
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Returns the XML attribute name used during monikerization of ComponentPortShape
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Read the current XmlReader element into the model element
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Model element</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Instantiates a ComponentPortShape object using data from the XmlReader
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="partition">Partition to create element in</param>
		/// <returns>ComponentPortShape object</returns>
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

			ModelElement retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// With no tag of its own, every tag is looked up among concrete descendants; a tag
				// that is not found gives null and no error.
				if (derivedClasses == null)
				{
					ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				DomainClassInfo derivedClassInfo = null;
				if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
				{
					// The cast assumes descendant serializers derive from this class; a serializer
					// of another type would give null and throw on the next line.
					ComponentPortShapeSerializer derivedTypeSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ComponentPortShapeSerializer;
					retVal = derivedTypeSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Creates ComponentPortShape in the specified partition using property and role data from the XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="partition">Partition to create element in</param>
		/// <returns>ComponentPortShape object</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Not supported
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs a lookup table based on the derived class XML tag name
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Domain Data Directory</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// Add entries for all derived classes
			DomainClassInfo thisInfo = domainDataDirectory.GetDomainClass(ComponentPortShape.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = thisInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedInfo in allDescendants)
				{
					Type implementationClass = derivedInfo.ImplementationClass;
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
						if (derivedClassSerializer != null)
						{
							string derivedClassXmlTagName = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedClassXmlTagName))
							{
								// A duplicate tag name among concrete descendants makes Add throw
								// ArgumentException.
								derivedClasses.Add(derivedClassXmlTagName, derivedInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Instantiates an element moniker using data from the element moniker element in an XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="sourceRolePlayer">The role player of the en element link.</param>
		/// <param name="relDomainClassId">The relationship id of the deserialized instance.</param>
		/// <param name="partition">Partition inwhich the roleplayer is created</param>
		/// <returns>Instant of ComponentPortShape moniker; may return null for missing data.</returns>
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

			Moniker mk = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (derivedClassMonikers == null)
				{
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				DomainClassInfo derivedClassInfo = null;
				if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
				{
					ComponentPortShapeSerializer derivedTypeSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ComponentPortShapeSerializer;
					mk = derivedTypeSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return mk;
		}
		/// <summary>
		/// Instantiates an element moniker for ComponentPortShape using data from the element moniker element in an XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="sourceRolePlayer">The role moniker of an element link. For example, if serializing an element link ElementLink which has roles Source and Destination and if 
		/// this is the serializer for either Source and Destination then sourceMoniker would be null and sourceRolePlayer would be the serialized roldplayer used to 
		/// create a Moniker. if this is the serializer for the 'other' role (neither Source nor destiation) then sourceMoniker is the deserialized source role player and 
		/// sourceRolePlayer is the serialized moniker.</param>
		/// <param name="relDomainClassId">The relationship id of this serializer.</param>
		/// <param name="partition">Partition inwhich the roleplayer is created</param>
		/// <returns>ComponentPortShape moniker; may return null for missing data.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// MonikerAttributeName is empty here, so this runs usefully only through an override
			// with a real attribute name.
			string monikerXmlString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerXmlString))
			{
				// A missing or empty attribute is reported and gives null, not an exception, so
				// reading can continue.
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			try
			{
				Guid monikerValue = new Guid(monikerXmlString);
				// Reformatting to "D" form makes the key independent of how the guid was written,
				// for example with or without braces.
				monikerXmlString = monikerValue.ToString("D", CultureInfo.CurrentCulture);
				Moniker mk = new Moniker(new MonikerKey(monikerXmlString, relDomainClassId, ComponentPortShape.DomainClassId, partition.Store), partition.Store);
				mk.Location = serializationContext.Location;
				// Line and column are recorded only when the reader can report them, so an
				// unresolved moniker can be traced back to its position in the file.
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					mk.Line = lineInfo.LineNumber;
					mk.Column = lineInfo.LinePosition;
				}
				return mk;
			}
			catch (FormatException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerXmlString);
				return null;
			}
			catch (OverflowException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerXmlString);
				return null;
			}
		}
		/// <summary>
		/// Constructs a lookup table of derivedclass monikers based on the derived class monikerxmlname
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="domainDataDirectory">Domain data directory</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Add entries for all derived classes
			DomainClassInfo thisInfo = domainDataDirectory.GetDomainClass(ComponentPortShape.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = thisInfo.AllDescendants;
			if (allDescendants != null)
			{
				DomainClassInfo derivedInfo;
				DomainClassXmlSerializer derivedClassSerializer;
				string derivedClassMonikerXmlName;
				for (int i = 0; i < allDescendants.Count; ++i)
				{
					derivedInfo = allDescendants[i];
					derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
					if (derivedClassSerializer != null)
					{
						derivedClassMonikerXmlName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedClassMonikerXmlName))
						{
							// A duplicate moniker tag name among descendants makes Add throw
							// ArgumentException.
							derivedClassMonikers.Add(derivedClassMonikerXmlName, derivedInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the ComponentPortShape moniker to the XmlWriter.  Any MonikerElement, MonikerProperty and MonikerRole customizations take effect here.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Model element</param>
		/// <param name="writer">XmlWriter to serialize to</param>
		/// <param name="sourceRolePlayer">Model element at the source end of the specified relationship</param>
		/// <param name="relSerializer">Deserializer for the relationship</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// we should never reach this code path because it means that ComponentPortShape both can be monikerized and 'fully serialized'.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, @"ComponentPortShape");
			return;
		}

		/// <summary>
		/// Writes the ComponentPortShape to the XmlWriter.  Not supported.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Model element</param>
		/// <param name="writer">XmlWriter to serialize to</param>
		/// <param name="rootElementSettings">Settings for root element serialization; may be null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Calculates the fully qualified class name
		/// </summary>
		/// <param name="directory">Directory used in serialization</param>
		/// <param name="element">Element that the specified serializer will serialize</param>
		/// <returns>String with fully qualified path</returns>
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

			ComponentPortShape shape = element as ComponentPortShape;
			// The name is just the shape's Id in "D" form, which matches the guid text that
			// CreateMonikerInstance rebuilds keys from; the cast assumes a ComponentPortShape.
			return shape.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Get the qualifier for the current serialized instance
		/// </summary>
		/// <param name="directory">Serialization directory.</param>
		/// <param name="element">Model element being serialized.</param>
		/// <returns>Qualifier (ie. fullname of namespace)</returns>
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

			// Shapes have no qualifier, so their references are never shortened against a shared
			// namespace.
			return string.Empty;
		}
	}


}
