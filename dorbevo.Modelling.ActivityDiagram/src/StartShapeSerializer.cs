using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Reads and writes StartShape elements under the "startShape" tag and references to them under
	/// "startShapeMoniker", keyed by the element Id. Tags of derived classes are sent to their own
	/// serializers through lookup tables that are built lazily.
	/// </summary>
	public class StartShapeSerializer : ImageShapeSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor

		/// <summary>
		/// StartShapeSerializer Constructor
		/// </summary>
		public StartShapeSerializer()
		{
		}

		#endregion
		#region Public Overrides

		/// <summary>
		/// Gets the XML Tag Name for this Serializer.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return @"startShape"; }
		}
		
		/// <summary>
		/// Gets the XML Tag Name for the Moniker element for this Serializer.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return @"startShapeMoniker";  }
		}

		/// <summary>
		/// Gets the XML Attribute Name for the Moniker Attribute for this Serializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return @"Id"; }
		}

		/// <summary>
		/// Reads an element into an instance of the serializer's domain type
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being deserialized.</param>
		/// <param name="reader">XmlReader positioned at a tag corresponding to a domain
		/// class for which this serializer is configured.</param>
		public override void Read(
			SerializationContext serializationContext,
			ModelElement element,
			XmlReader reader)
		{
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

			
			// Attributes are read first. Child elements are then read only if that succeeded and
			// the element has content.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Move to the first subelement.
				SerializationUtilities.SkipToFirstChild(reader);

				// Read elements until we either fail or we reach the end of the
				// element.
				while (
					!serializationContext.Result.Failed &&
					!reader.EOF &&
					reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);

					if (
						!serializationContext.Result.Failed &&
						!reader.EOF &&
						reader.NodeType == XmlNodeType.Element)
					{
						// After ReadElements returns, any element still at the cursor is one it
						// did not consume. It is reported and skipped so the loop always advances.
						ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// This moves the reader past the end of this element in every case, including failure,
			// so the caller resumes at the next sibling.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Creates an instance of the domain type for which the the serializer is configured.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at a tag corresponding to a domain
		/// class for which this serializer is configured.</param>
		/// <param name="partition">Partition in which the instance is to be created.</param>
		/// <returns>A ModelElement, or null if an error has occurred.</returns>
		public override ModelElement TryCreateInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			Partition partition)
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

			ModelElement result = null;

			if (!serializationContext.Result.Failed && !reader.EOF &&
				reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (String.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = CreateInstance(
						serializationContext,
						reader,
						partition);
				}
				else
				{
					// The table is built on first use and kept for the life of this serializer
					// instance. Later changes to the domain data directory are not picked up.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

				
					DomainClassInfo derivedClassInfo = null;
					// A tag that is neither this serializer's own nor a concrete derived class's
					// leaves result null, so the caller sees an unrecognised element rather than
					// an error raised here.
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// derivedClasses only contains non-abstract classes.
						StartShapeSerializer mostDerivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as StartShapeSerializer;
						// The table only holds classes whose serializer exists, but the cast
						// yields null when that serializer does not derive from
						// StartShapeSerializer. This call then throws NullReferenceException.
						result = mostDerivedSerializer.CreateInstance(
							serializationContext,
							reader,
							partition);
					}
				}
			}
			return result;
		}
		#region Private methods

		/// <summary>
		/// Create an instance of this domain class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at the start of the instance.</param>
		/// <param name="partition">The Partition for the created instance.</param>
		/// <returns>The new instance.</returns>
		protected override ModelElement CreateInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			Partition partition)
		{
			// A missing or empty Id does not stop loading. A fresh Guid is assigned and a
			// MissingId message is logged, so references that pointed at the old identity will not
			// resolve to this element.
			string idString = reader.GetAttribute(@"Id");
			Guid id;
			try
			{
				if (String.IsNullOrEmpty(idString))
				{
					id = Guid.NewGuid();
					ActivitySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					id = new Guid(idString);
				}

				// The Id is passed as a property assignment at construction so that the element
				// keeps its saved identity, which monikers elsewhere in the file resolve against.
				return new StartShape(partition, new PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, id));
			}
			catch(ArgumentNullException)
			{
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, @"Id", typeof(Guid), idString);
			}
			catch(FormatException)
			{
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, @"Id", typeof(Guid), idString);
			}
			catch(OverflowException)
			{
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, @"Id", typeof(Guid), idString);
			}

			// Reached only after an invalid Id has been reported. Null tells the caller that no
			// element was created.
			return null;
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Lookups use culture-sensitive comparison to match the String.Compare used on the tag
			// name in TryCreateInstance.
			this.derivedClasses = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);

			// The descendants that we want will never be abstract
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(StartShape.DomainClassId);
			// This local hides the field of the same name, which is why the field is written as
			// this.derivedClasses below.
			ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClassInfo.AllDescendants;

			if (derivedClasses != null)
			{
				// Build up a look-up table containing all InProject derived classes.
				foreach(DomainClassInfo derivedClass in derivedClasses)
				{
					Type derivedClassImplType = derivedClass.ImplementationClass;
					// Abstract descendants are skipped because CreateInstance could not
					// instantiate them.
					if (!derivedClassImplType.IsAbstract)
					{
						// Ensure this is a Concrete Shape
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!String.IsNullOrEmpty(xmlTagName))
							{
								// Add throws ArgumentException if two derived classes report the
								// same XmlTagName.
								this.derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
						
					}
				}
			}
		}

		#endregion
		#region Moniker methods

		/// <summary>
		/// Creates an instance of the Moniker for the domain type for which the the serializer is configured.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at a tag corresponding to a domain
		/// class for which this serializer is configured.</param>
		/// <param name="sourceRolePlayer">The element referenced.</param>
		/// <param name="relDomainClassId">The role being serialized.</param>
		/// <param name="partition">Partition in which the instance is to be created.</param>
		/// <returns>A Moniker (derived from ModelElement), or null if an error has occurred.</returns>
		public override Moniker TryCreateMonikerInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			ModelElement sourceRolePlayer,
			Guid relDomainClassId,
			Partition partition)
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

			Moniker result = null;

			if (!serializationContext.Result.Failed && !reader.EOF &&
				reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (String.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					result = CreateMonikerInstance(
						serializationContext,
						reader,
						sourceRolePlayer,
						relDomainClassId,
						partition);
				}
				else
				{
					// The moniker table is built independently of the element table.
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClassInfo = null;
					// The moniker element is matched by tag name alone. An unknown tag returns
					// null without logging a message.
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// derivedMonikers only contains non-abstract classes.
						StartShapeSerializer mostDerivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as StartShapeSerializer;
						// The same null risk applies as in TryCreateInstance if the derived
						// serializer is not a StartShapeSerializer.
						result = mostDerivedSerializer.CreateMonikerInstance(
							serializationContext,
							reader,
							sourceRolePlayer,
							relDomainClassId,
							partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Create an instance of this Moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at the start of the instance.</param>
		/// <param name="sourceRolePlayer">The element referenced.</param>
		/// <param name="relDomainClassId">The role being serialized.</param>
		/// <param name="partition">The Partition for the created instance.</param>
		/// <returns>The new instance.</returns>
		protected override Moniker CreateMonikerInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			ModelElement sourceRolePlayer,
			Guid relDomainClassId,
			Partition partition)
		{
			// The attribute is unescaped before parsing. A missing attribute comes through as null
			// or empty and is reported as a missing moniker, not as an invalid Guid.
			string monikerValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (String.IsNullOrEmpty(monikerValue))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			try
			{
				// Parsing and re-formatting as "D" normalises the key, so braced, upper-case or
				// other Guid spellings resolve to the same form that CalculateQualifiedName
				// writes.
				Guid monikerGuid = new Guid(monikerValue);
				// "D" gives 32 hex digits in 8-4-4-4-12 groups separated by hyphens, without
				// braces.
				monikerValue = monikerGuid.ToString("D", CultureInfo.CurrentCulture);
				
				// The key combines the Id text with the relationship and StartShape class ids. The
				// moniker is resolved against the store later, not here.
				Moniker result = new Moniker(new MonikerKey(monikerValue, relDomainClassId, StartShape.DomainClassId, partition.Store), partition.Store);
				// The location, line and column are stored so that an unresolved reference can be
				// reported at the place where it appears in the file.
				result.Location = serializationContext.Location;
				IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
				if (xmlLineInfo != null)
				{
					result.Line = xmlLineInfo.LineNumber;
					result.Column = xmlLineInfo.LinePosition;
				}

				return result;
			}
			catch(FormatException)
			{
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerValue);
				return null;
			}
			catch(OverflowException)
			{
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerValue);
				return null;
			}
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the element table, this one does not filter out abstract classes. A reference
			// may name an abstract type, because a Moniker only records a key and creates no
			// instance.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(StartShape.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = domainClassInfo.AllDescendants;

			if (descendants != null)
			{
				// Build up a look-up table containing all InProject derived classes.
				foreach(DomainClassInfo derivedClass in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!String.IsNullOrEmpty(monikerTagName))
						{
							// Add throws ArgumentException if two derived classes share a
							// MonikerTagName.
							this.derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}

		#endregion
		/// <summary>
		/// Write a Moniker element for this instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">XmlWriter positioned at the point where the
		/// Moniker XML should be written.</param>
		/// <param name="sourceRolePlayer">The element being referenced.</param>
		/// <param name="relSerializer">The DomainRelationshipXmlSerializer managing this write.</param>
		public override void WriteMoniker(
			SerializationContext serializationContext,
			ModelElement element,
			XmlWriter writer,
			ModelElement sourceRolePlayer,
			DomainRelationshipXmlSerializer relSerializer)
		{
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
			
			// The written value is the bare Id in "D" form, matching what CreateMonikerInstance
			// normalises to on reading.
			string monikerValue = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerValue);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes an element whose type is an instance of the domain type for which the the serializer is configured.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being serialized.</param>
		/// <param name="writer">XmlWriter positioned at the point where the
		/// Element XML should be written.</param>
		/// <param name="rootElementSettings">RootElementSettings containing parameters
		/// that affect writing of the element and its children.</param>
		public override void Write(
			SerializationContext serializationContext,
			ModelElement element,
			XmlWriter writer,
			RootElementSettings rootElementSettings)
		{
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
			
			// A namespace is written only when the settings give a non-empty one. Otherwise the
			// element has no namespace.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			// dslVersion is written only when a version is supplied. ToString(4) throws if the
			// version has fewer than four components set.
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString(@"dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Id is written before the other properties, and CreateInstance reads it from this
			// attribute to restore the element's identity.
			writer.WriteAttributeString(@"Id", element.Id.ToString(@"D", CultureInfo.CurrentCulture));
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Child elements are skipped once writing the attributes has failed, but the end tag
			// is still written so that the XML stays well-formed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Construct a qualified name for this instance. This name will be unique for a
		/// particular domain model
		/// </summary>
		/// <param name="directory">Serialization directory</param>
		/// <param name="element">Element to build a name for</param>
		/// <returns>Qualified name</returns>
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

			// The as-cast gives null for an element that is not a StartShape, and the next line
			// then throws NullReferenceException.
			StartShape instance = element as StartShape;
			return instance.Id.ToString(@"D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Do not write the qualifier for this instance. The qualifier can be applied by
		/// overriding the qualifier property <see cref="CalculateQualifiedName"/>
		/// </summary>
		/// <param name="directory">Serialization directory</param>
		/// <param name="element">Element being serialized</param>
		/// <returns>Empty string</returns>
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
			// No qualifier is used, so the Id alone identifies the element.
			return string.Empty;
		}
		#endregion
	}
}
