using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	/// <summary>
	/// Code generated serializer class for PersistentRelation.
	/// </summary>
	public class PersistentRelationSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructor.
		/// <summary>
		/// PersistentRelationSerializer Constructor.
		/// </summary>
		public PersistentRelationSerializer()
		{
		}
		#endregion
		
		#region Read methods.
		/// <summary>
		/// This method takes a T:XmlReader and returns an M:ModelElement instance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">The model element.</param>
		/// <param name="reader">XmlReader for the XmlBlock.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Reading always goes through the ReadXXX helpers and derived serializers; calling
			// this entry point throws.
			throw new System.NotSupportedException();
		}
		#endregion
		
		#region ReadXXX helper methods.
		/// <summary>
		/// This method reads the TargetRolePlayer element.
		/// XmlTagName.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">The model element.</param>
		/// <param name="reader">XmlReader for the XmlBlock.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Argument Validation.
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
			
			Moniker targetRolePlayerMoniker = null;
			// Target monikers are built by the serializer of PersistentObjectBase, the target's
			// class, not by this relationship serializer.
			DomainClassXmlSerializer domainclassSerializer = serializationContext.Directory.GetSerializer(PersistentObjectBase.DomainClassId);
			Debug.Assert(domainclassSerializer != null);
			
			// Elements that give no moniker are reported and skipped, and the loop stops at the
			// first one that does. It also stops on the first non-element node or once the result
			// has failed.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Casts the link to PersistentRelation to reach its source role player, so a link
				// of any other type throws InvalidCastException here.
				targetRolePlayerMoniker = domainclassSerializer.TryCreateMonikerInstance(serializationContext, reader, ((PersistentRelation)element).Source, PersistentRelation.DomainClassId, element.Partition);
				if (targetRolePlayerMoniker != null)
				{
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, PersistentRelation.TargetDomainRoleId, targetRolePlayerMoniker);
					// The reader is moved past the consumed element before the break, so the
					// caller resumes after the target reference.
					SerializationUtilities.Skip(reader);
					break;
				}
				dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			// Reached when the loop ends without a moniker: no element, only unrecognised
			// elements, or an earlier failure. The link is then reported as dangling and keeps no
			// target role player.
			if (targetRolePlayerMoniker == null)
			{
				dratenixSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "PersistentRelation");
			}
		}
		
		/// <summary>
		/// This method reads the properties encoded as xml attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">The model element.</param>
		/// <param name="reader">XmlReader for the XmlBlock.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			PersistentRelation instance = element as PersistentRelation;
			// Each attribute is guarded by its own Failed check, so once any step fails the
			// remaining attributes are left untouched. A value that cannot be parsed is only
			// reported as ignored; it does not fail the read, and the property keeps its current
			// value.
			if (!serializationContext.Result.Failed)
			{
				// A missing attribute gives null and leaves the property unchanged. The write side
				// counts on this by omitting attributes that hold their default.
				string sourceMultiplicityStr = reader.GetAttribute("sourceMultiplicity");
				if (sourceMultiplicityStr != null)
				{
				    Multiplicity sourceMultiplicity;
				    if (SerializationUtilities.TryGetValue<Multiplicity>(SerializationUtilities.UnescapeXmlString(sourceMultiplicityStr), out sourceMultiplicity))
				    {
				        instance.SourceMultiplicity = sourceMultiplicity;
				    }
				    else
				    {
				        dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "sourceMultiplicity", typeof(Multiplicity), sourceMultiplicityStr);
				    }
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string sourceRoleNameStr = reader.GetAttribute("sourceRoleName");
				if (sourceRoleNameStr != null)
				{
				    string sourceRoleName;
				    if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(sourceRoleNameStr), out sourceRoleName))
				    {
				        instance.SourceRoleName = sourceRoleName;
				    }
				    else
				    {
				        dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "sourceRoleName", typeof(string), sourceRoleNameStr);
				    }
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string targetMultiplicityStr = reader.GetAttribute("targetMultiplicity");
				if (targetMultiplicityStr != null)
				{
				    Multiplicity targetMultiplicity;
				    if (SerializationUtilities.TryGetValue<Multiplicity>(SerializationUtilities.UnescapeXmlString(targetMultiplicityStr), out targetMultiplicity))
				    {
				        instance.TargetMultiplicity = targetMultiplicity;
				    }
				    else
				    {
				        dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "targetMultiplicity", typeof(Multiplicity), targetMultiplicityStr);
				    }
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string targetRoleNameStr = reader.GetAttribute("targetRoleName");
				if (targetRoleNameStr != null)
				{
				    string targetRoleName;
				    if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(targetRoleNameStr), out targetRoleName))
				    {
				        instance.TargetRoleName = targetRoleName;
				    }
				    else
				    {
				        dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "targetRoleName", typeof(string), targetRoleNameStr);
				    }
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string nameStr = reader.GetAttribute("name");
				if (nameStr != null)
				{
				    string name;
				    if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(nameStr), out name))
				    {
				        instance.Name = name;
				    }
				    else
				    {
				        dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), nameStr);
				    }
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string uniqueNamingStr = reader.GetAttribute("uniqueNaming");
				if (uniqueNamingStr != null)
				{
				    bool uniqueNaming;
				    if (SerializationUtilities.TryGetValue<bool>(SerializationUtilities.UnescapeXmlString(uniqueNamingStr), out uniqueNaming))
				    {
				        instance.UniqueNaming = uniqueNaming;
				    }
				    else
				    {
				        dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "uniqueNaming", typeof(bool), uniqueNamingStr);
				    }
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string autoSourceRoleNameStr = reader.GetAttribute("autoSourceRoleName");
				if (autoSourceRoleNameStr != null)
				{
				    bool autoSourceRoleName;
				    if (SerializationUtilities.TryGetValue<bool>(SerializationUtilities.UnescapeXmlString(autoSourceRoleNameStr), out autoSourceRoleName))
				    {
				        instance.AutoSourceRoleName = autoSourceRoleName;
				    }
				    else
				    {
				        dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "autoSourceRoleName", typeof(bool), autoSourceRoleNameStr);
				    }
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string autoTargetRoleNameStr = reader.GetAttribute("autoTargetRoleName");
				if (autoTargetRoleNameStr != null)
				{
				    bool autoTargetRoleName;
				    if (SerializationUtilities.TryGetValue<bool>(SerializationUtilities.UnescapeXmlString(autoTargetRoleNameStr), out autoTargetRoleName))
				    {
				        instance.AutoTargetRoleName = autoTargetRoleName;
				    }
				    else
				    {
				        dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "autoTargetRoleName", typeof(bool), autoTargetRoleNameStr);
				    }
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string autoNameStr = reader.GetAttribute("autoName");
				if (autoNameStr != null)
				{
				    bool autoName;
				    if (SerializationUtilities.TryGetValue<bool>(SerializationUtilities.UnescapeXmlString(autoNameStr), out autoName))
				    {
				        instance.AutoName = autoName;
				    }
				    else
				    {
				        dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "autoName", typeof(bool), autoNameStr);
				    }
				}
			}
		}
		/// <summary>
		/// This method reads elements encoded as child xml elements.
		/// XmlTagName.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">The model element.</param>
		/// <param name="reader">XmlReader for the XmlBlock.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		#endregion

		#region Dsl custom code
		#region TryCreateInstance
		/// <summary>
		/// This method takes a T:XmlReader and returns an M:ModelElement instance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader for the XmlBlock.</param>
		/// <param name="partition">The partition into which the element is being deserialized.</param>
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
	
			ModelElement instance = null;
	
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				#region Derived type support
				string elementName = reader.LocalName;
				// The table is built once, on first use, from the first partition's directory, and
				// is reused for every later call on this serializer.
				if (this.derivedClasses == null)
				{
					this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				}
	
				DomainClassInfo derivedClass = null;
				// A tag name that is unknown, or mapped to null, gives a null instance rather than
				// an error.
				if (this.derivedClasses.TryGetValue(elementName, out derivedClass) && derivedClass != null)
				{
					// Creation is delegated to the serializer registered for the derived class;
					// this class's own CreateInstance only throws.
					var serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as PersistentRelationSerializer;
					instance = serializer.CreateInstance(serializationContext, reader, partition);
				}
				#endregion
			}

			return instance;
		}

		/// <summary>
		/// This method is never called since TryCreateInstance has an override.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Instances come only from derived serializers via TryCreateInstance, so this direct
			// path throws.
			throw new System.NotSupportedException();
		}
		#endregion
		#region TryCreateDerivedInstance
		/// <summary>
		/// This method takes a T:XmlReader and returns an M:ElementLink instance.
		/// Element links from the domain model are usually deserialized by an object representing the model root.
		/// This method allows a serializer handling derived classes to also create an instance of an element link.
		/// In such cases users should override this method instead of the usual TryCreateInstance method.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader for the XmlBlock.</param>
		/// <param name="partition">The partition into which the link is being deserialized.</param>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
		    // Any instance that is not an ElementLink comes back as null.
		    return this.TryCreateInstance(serializationContext, reader, partition) as ElementLink;
		}
		#endregion
		
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tags are matched case-sensitively under the current culture. Two derived serializers
			// with the same tag name make Add throw.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(PersistentRelation.DomainClassId);
			var allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (var derivedDomainClassInfo in allDescendants)
				{
					Type classType = derivedDomainClassInfo.ImplementationClass;
					// Abstract descendants are left out here because no instance can be created
					// for them. The moniker table below has no such filter.
					if (!classType.IsAbstract)
					{
						var serializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);
						if (serializer != null)
						{
							var xmlTagName = serializer.XmlTagName;
							// Serializers with an empty tag name are not entered. This class's own
							// XmlTagName is empty, so it never maps to itself.
							if (!System.String.IsNullOrEmpty(xmlTagName))
							{
								this.derivedClasses.Add(xmlTagName, derivedDomainClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion
		#region Dsl custom code
		#region TryCreateMonikerInstance
		/// <summary>
		/// This method takes a <see cref="XmlReader" /> and returns a <see cref="Moniker" /> instance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader for the XmlBlock.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship.</param>
		/// <param name="relDomainClassId">Domain class id of the relationship.</param>
		/// <param name="partition">Partition to create the Moniker in.</param>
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

			Moniker instance = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				#region Derived type support
				string elementName = reader.LocalName;
				// Built once on first use, like the instance table, and keyed by MonikerTagName
				// rather than XmlTagName.
				if (this.derivedClassMonikers == null)
				{
					this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				DomainClassInfo derivedClass = null;
				// An element with no matching moniker tag yields null, which ReadTargetRolePlayer
				// reports as unexpected and skips.
				if (this.derivedClassMonikers.TryGetValue(elementName, out derivedClass) && derivedClass != null)
				{
					var serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as PersistentRelationSerializer;
					instance = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				#endregion
			}

			return instance;
		}
		#endregion
		#region CreateMonikerInstance
		/// <summary>
		/// This method creates a <see cref="Moniker" />.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship.</param>
		/// <param name="relDomainClassId">Domain class id of the relationship.</param>
		/// <param name="partition">Partition to create the Moniker in.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// GetAttribute gives null when the attribute is absent, so absent and empty values
			// both end in the missing-moniker report below.
			string monikerValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));

			if (string.IsNullOrEmpty(monikerValue))
			{
				dratenixSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				// Ensure Guid.
				Guid monikerValueGuid = new Guid(monikerValue);
				// Any Guid text the Guid constructor accepts, such as braced or unhyphenated
				// forms, is rewritten into "D" form. Equal ids then give equal moniker keys and
				// match the names written by CalculateQualifiedName.
				monikerValue = monikerValueGuid.ToString("D", CultureInfo.CurrentCulture);

				Moniker monikerInstance = new Moniker(new MonikerKey(monikerValue, relDomainClassId, PersistentRelation.DomainClassId, partition.Store), partition.Store);
				monikerInstance.Location = serializationContext.Location;

				// Line and column are recorded only when the reader tracks positions. Otherwise
				// the moniker keeps only the location, for later error reports.
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					monikerInstance.Line = lineInfo.LineNumber;
					monikerInstance.Column = lineInfo.LinePosition;
				}

				return monikerInstance;
			}
			catch (FormatException)
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerValue);
				return null;
			}
			catch (OverflowException)
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerValue);
				return null;
			}
		}

		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// The same duplicate-tag rule applies: two descendants sharing a moniker tag name make
			// Add throw.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(PersistentRelation.DomainClassId);
			var allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (var derivedDomainClassInfo in allDescendants)
				{
					var serializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);
					if (serializer != null)
					{
						var monikerTagName = serializer.MonikerTagName;
						if (!System.String.IsNullOrEmpty(monikerTagName))
						{
							this.derivedClassMonikers.Add(monikerTagName, derivedDomainClassInfo);
						}
					}
				}
			}
		}
		#endregion
		#endregion
		#region Write methods.
		/// <summary>
		/// This method takes a T:Moniker and populates an M:XmlWriter.
		/// This method is not supported for an implicitly serialized element as moniker serialization is only done when serializing an embedded relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Element to monikerize.</param>
		/// <param name="writer">XmlWriter for the XmlBlock.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Reports an error instead of throwing, so serialization records the failure and can
			// carry on.
			dratenixSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "PersistentRelation");
		}
		/// <summary>
		/// This method takes a T:ModelElement and populates an M:XmlWriter.
		/// Relationships are usually serialized by their source directly as a child element, or as a reference by another element.  This method is never called.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">XmlWriter for the XmlBlock.</param>
		/// <param name="rootElementSettings">Root element settings.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Links are written by their source or as references, so this direct write always
			// throws.
			throw new System.NotSupportedException();
		}
		#endregion
		
		#region WriteXXX methods.
		/// <summary>
		/// This method writes the properties encoded as Xml attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">XmlWriter for the XmlBlock.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			PersistentRelation instance = element as PersistentRelation;
			if (!serializationContext.Result.Failed)
			{
				Multiplicity value = instance.SourceMultiplicity;
				string stringValue = SerializationUtilities.GetString<Multiplicity>(serializationContext, value);
				if (!serializationContext.Result.Failed)
				{
					// "One" is treated as the default and is written only when
					// WriteOptionalPropertiesWithDefaultValue is set. On read, an absent
					// sourceMultiplicity leaves the property as it is, so this default must match
					// the value the property has before reading.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, "One") != 0)
					{
						writer.WriteAttributeString("sourceMultiplicity", stringValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string value = instance.SourceRoleName;
				// Null and empty names are never written, so an empty name and a missing one read
				// back the same way.
				if (!serializationContext.Result.Failed && !String.IsNullOrEmpty(value))
				{
					writer.WriteAttributeString("sourceRoleName", value);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				Multiplicity value = instance.TargetMultiplicity;
				string stringValue = SerializationUtilities.GetString<Multiplicity>(serializationContext, value);
				if (!serializationContext.Result.Failed)
				{
					// The omitted default here is "ZeroMany", not "One". Each end of the link has
					// its own default, and the two comparisons must not be swapped.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, "ZeroMany") != 0)
					{
						writer.WriteAttributeString("targetMultiplicity", stringValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string value = instance.TargetRoleName;
				if (!serializationContext.Result.Failed && !String.IsNullOrEmpty(value))
				{
					writer.WriteAttributeString("targetRoleName", value);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string value = instance.Name;
				if (!serializationContext.Result.Failed && !String.IsNullOrEmpty(value))
				{
					writer.WriteAttributeString("name", value);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				bool value = instance.UniqueNaming;
				string stringValue = SerializationUtilities.GetString<bool>(serializationContext, value);
				if (!serializationContext.Result.Failed)
				{
					// uniqueNaming is omitted when false; the three auto flags below are omitted
					// when true. Changing a default means changing the matching literal here.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, "false") != 0)
					{
						writer.WriteAttributeString("uniqueNaming", stringValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				bool value = instance.AutoSourceRoleName;
				string stringValue = SerializationUtilities.GetString<bool>(serializationContext, value);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, "true") != 0)
					{
						writer.WriteAttributeString("autoSourceRoleName", stringValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				bool value = instance.AutoTargetRoleName;
				string stringValue = SerializationUtilities.GetString<bool>(serializationContext, value);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, "true") != 0)
					{
						writer.WriteAttributeString("autoTargetRoleName", stringValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				bool value = instance.AutoName;
				string stringValue = SerializationUtilities.GetString<bool>(serializationContext, value);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, "true") != 0)
					{
						writer.WriteAttributeString("autoName", stringValue);
					}
				}
			}
		}
		/// <summary>
		/// This method writes elements encoded as child Xml elements.  This method is never called.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">XmlWriter for the XmlBlock.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		#endregion
		
		#region Qualified name / Moniker methods.
		/// <summary>
		/// Calculate the qualified name for an element during serialization.  The M:Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory.CalculateId(System.Guid,System.Guid,System.Guid) method is usually used for this functionality.
		/// </summary>
		/// <param name="directory">Serialization Directory.</param>
		/// <param name="element">Element to serialize.</param>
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
			PersistentRelation instance = element as PersistentRelation;
			// The qualified name is the link's own Id in "D" form, for example 32 hex digits in
			// 8-4-4-4-12 groups with hyphens and no braces.
			return instance.Id.ToString("D", CultureInfo.CurrentCulture);
		}
		/// <summary>
		/// Monikers are serialized as a string.  This method gets the string that should be serialized to satisfy the M:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.MakeRooted`1(`0,``0) method.
		/// </summary>
		/// <param name="directory">Serialization Directory.</param>
		/// <param name="element">Element to serialize.</param>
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
			// The qualifier is always empty, so references to these links are the bare id.
			// SerializeReference then skips the prefix-stripping branch for them.
			return string.Empty;
		}
		/// <summary>
		/// Monikers are serialized as a string, resolution is deferred until deserialization is complete.
		/// This method gets called to convert the string back to a T:Moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="sourceElement">Element referencing the target.</param>
		/// <param name="domainClassId">Class ID of the target element.</param>
		/// <param name="monikerString">The moniker string of the target</param>
		/// <param name="store">Store for the Moniker</param>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			// An empty moniker string is rejected with ArgumentNullException as well, not only
			// null.
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new ArgumentNullException("monikerString");
			}
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			
			MonikerKey monikerKey = null;
			// A fully qualified string is used as the key unchanged. Any other string is prefixed
			// with the source element's qualifier.
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				monikerKey = new MonikerKey(monikerString, PersistentRelation.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer sourceElementSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceQualifier = sourceElementSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// The key is "qualifier/monikerString". For example, qualifier "a" and moniker "x"
				// give "a/x", and with an empty qualifier the key becomes "/x".
				monikerKey = new MonikerKey(string.Format(CultureInfo.CurrentCulture, "{0}/{1}", sourceQualifier, monikerString), PersistentRelation.DomainClassId, domainClassId, store);
			}
			return new Moniker(monikerKey, store);
		}
		#endregion

		#region Dsl custom code
		#region SerializeReference
		/// <summary>
		/// Serialize a role player reference using a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="sourceElement">Element referencing the target.</param>
		/// <param name="targetElement">Element to be monikerized.</param>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			if (targetElement == null)
			{
				throw new ArgumentNullException("targetElement");
			}

			DomainClassXmlSerializer targetElementSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			string result = targetElementSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);

			// Remove source moniker path prefix if present.
			string qualifier = targetElementSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			// Stripping only happens when target and source share the same non-empty qualifier, so
			// relative references stay within one qualifier scope.
			if (!string.IsNullOrEmpty(qualifier))
			{
				DomainClassXmlSerializer sourceElementSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceQualifier = sourceElementSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if (string.Compare(qualifier, sourceQualifier, System.StringComparison.CurrentCulture) == 0)
				{
					// Drops the qualifier and the '/' that follows it. For example, "a/x" with
					// qualifier "a" leaves "x". This assumes the qualified name starts with the
					// qualifier and a separator.
					string monikerString = result.Substring(qualifier.Length + 1); // + 1 for the '/' separator.
					// The shortened form is kept only if it would not itself be read back as fully
					// qualified. Otherwise it would resolve without the source prefix, so the full
					// name is kept.
					if (!SimpleMonikerResolver.IsFullyQualified(monikerString))
					{
						result = monikerString;
					}
				}
			}
			return result;
		}
		#endregion
		#endregion

		#region Dsl custom code
		/// <summary>
		/// Gets a value indicating whether the relationship is serialized with its element id.
		/// </summary>
		public override bool SerializesId { get { return true; } }
		/// <summary>
		/// Gets a value indicating whether the full form is used when serializing the relationship.
		/// </summary>
		public override bool UsesFullForm { get { return false; } }
		#endregion
		
		#region XmlTag Properties.
		/// <summary>
		/// XmlTagName Property.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return String.Empty; }
		}
		/// <summary>
		/// MonikerTagName Property.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return String.Empty; }
		}
		/// <summary>
		/// MonikerAttributeName property.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return String.Empty; }
		}
		#endregion
	}
}
