/*
 * Builds a tree of parameter catalogues: each node owns a list of Parameter objects and child
 * catalogues and points back to its parent. The parent links yield a dotted full path, and Empty
 * supplies a placeholder root with no contents.
 */
using System;
using System.Collections.Generic;

namespace CalibrationUtilityTool.CommonObject.ConfigurationClasses
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Класс, описывающий каталог параметров
    /// </summary>
    public class ParameterCatalogue
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Название каталога</param>
        /// <param name="subCatalogues">Вложенные каталоги параметров</param>
        /// <param name="parameters">Параметры, принадлежащие каталогу</param>
        /// <param name="parent">Родительский каталог параметров</param>
        /// <param name="id">Идентификатор</param>
        public ParameterCatalogue(string name, IList<ParameterCatalogue> subCatalogues, IList<Parameter> parameters, ParameterCatalogue parent, object id = null)
        {
            // Null lists become new empty lists, so SubCatalogues and Parameters are never null
            // for recursive walks such as Device.GetAllParameters.
            SubCatalogues = subCatalogues ?? new List<ParameterCatalogue>();
            Parameters = parameters ?? new List<Parameter>();
            Name = name;
            Parent = parent;
            // Without an explicit id each catalogue gets a fresh Guid, so two such catalogues
            // never share an Id.
            Id = id ?? Guid.NewGuid();
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        [DataMember]
        public object Id { get; private set; }

        /// <summary>
        /// Название каталога
        /// </summary>
        [DataMember]
        public string Name { get; private set; }

        /// <summary>
        /// Вложенные каталоги параметров
        /// </summary>
        [DataMember]
        public IList<ParameterCatalogue> SubCatalogues { get; private set; }

        /// <summary>
        /// Параметры, принадлежащие каталогу
        /// </summary>
        [DataMember]
        public IList<Parameter> Parameters { get; private set; }

        /// <summary>
        /// Родительский каталог параметров
        /// </summary>
        [DataMember]
        public ParameterCatalogue Parent { get; private set; }

        /// <summary>
        /// Полное наименование каталога
        /// </summary>
        public string FullName
        {
            get
            {
                // The root has no parent and contributes an empty name, so for root -> A -> B the
                // full name of B is ".A.B", with a leading dot.
                if (Parent == null)
                {
                    return string.Empty;
                }
                    
                return $"{Parent.FullName}.{Name}";
            }
        }

        /// <summary>
        /// Преобразует текущий объект в строку
        /// </summary>
        /// <returns>Строка со значением объекта</returns>
        public override string ToString()
        {
            // base.ToString gives the type's full name, so a catalogue named "Sensors" prints
            // "Sensors ->
            // CalibrationUtilityTool.CommonObject.ConfigurationClasses.ParameterCatalogue".
            return $"{Name} -> {base.ToString()}";
        }

        /// <summary>
        /// Возвращает пустой каталог
        /// </summary>
        public static ParameterCatalogue Empty
        {
            get
            {
                // Each access builds a new instance named "__empty" with a boxed 0 as its Id, so
                // two Empty results are different objects.
                return new ParameterCatalogue("__empty", new List<ParameterCatalogue>(), new List<Parameter>(), null, 0);
            }
        }
    }
}
