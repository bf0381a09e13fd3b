using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using SQLite;
using JalleNia.Mobile.SharedCode.DataContract;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public class JalleNiaDb: SQLiteConnection, IJalleNiaDb
    {
        public JalleNiaDb()
                : base(dbLocation,false)
        {
            CreateTable<Forum>();
            CreateTable<Category>();
            CreateTable<Member>();
            CreateTable<Photo>();
            CreateTable<Post>();
            CreateTable<Topic>();
            CreateTable<Announcement>();
            CreateTable<Permission>();
            CreateTable<ForumAnnouncement>();
            CreateTable<Notification>();
            CreateTable<Attachment>();
            CreateTable<Conversation>();
        }

        public static string DatabaseFilePath
        {
            get
            {
                var sqliteFilename = "JalleNiaDB.db3";
#if __IOS__
				string documentsPath = Environment.GetFolderPath (Environment.SpecialFolder.Personal); // Documents folder
				string libraryPath = Path.Combine (documentsPath, "..", "Library"); // Library folder
				var path = Path.Combine(libraryPath, sqliteFilename);
#endif
#if __ANDROID__
				string documentsPath = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
				var path = Path.Combine (documentsPath, sqliteFilename);
#endif
                return path;
            }
        }

        protected static string dbLocation;

        static JalleNiaDb()
        {
            dbLocation = DatabaseFilePath;
        }

	    private static readonly Dictionary<Type, RelationMapping> typeRelationMappings = new Dictionary<Type, RelationMapping>();

        private static RelationMapping GetRelationMapping(Type type)
        {
            RelationMapping relationMapping;
            if (typeRelationMappings.TryGetValue(type, out relationMapping)) return relationMapping;

            relationMapping = CreateRelationMapping(type);
            typeRelationMappings.Add(type, relationMapping);
            return relationMapping;
        }

        public class RelationMapping
        {
            private readonly List<PropertyRelationMapping> relations = new List<PropertyRelationMapping>();

            public bool HasRelations
            {
                get { return relations.Count > 0; }
            }

            public Type Type { get; set; }

            public IEnumerable<PropertyRelationMapping> PropertyRelations
            {
                get { return relations.AsReadOnly(); }
            }

            public RelationMapping(Type relationsOfType)
            {
                Type = relationsOfType;
            }

            public void AddRelation(PropertyRelationMapping relationMapping)
            {
                relations.Add(relationMapping);
            }
        }

        public class PropertyRelationMapping
        {
            private ForeignKeyAttribute foreignKey;

            public PropertyInfo PropertyInfo { get; private set; }

            public PropertyInfo RelationPropertyInfo { get; private set; }

            public ForeignKeyAttribute ForeignKey
            {
                get { return foreignKey; }
                set
                {
                    foreignKey = value;
                    RelationPropertyInfo = PropertyInfo.DeclaringType.GetProperty(foreignKey.PropertyName);
                    if (RelationPropertyInfo == null)
                    {
                        throw new NorrimexMappingException(
                            "[" + PropertyInfo.DeclaringType.Name + "." + foreignKey.PropertyName +
                            "] is not found. Make sure correct foreign key property is set in the ForeignKeyAttribute for the [" + PropertyInfo.Name + "] property.");
                    }
                }
            }

            private PropertyBagAttribute propertyBag;

            public PropertyBagAttribute PropertyBag
            {
                get { return propertyBag; }
                set
                {
                    propertyBag = value;
                    RelationPropertyInfo = propertyBag.Type.GetProperty(propertyBag.PropertyName);
                    if (RelationPropertyInfo == null)
                    {
                        throw new NorrimexMappingException("[" + propertyBag.Type.Name + "." + propertyBag.PropertyName + "] is not found. Make sure correct foreign key property is set in the PropertyBagAttribute for the [" +
                                              PropertyInfo.DeclaringType.Name + "." + PropertyInfo.Name + "] property.");
                    }
                }
            }

            private ManyToManyAttribute manyToMany;

            public ManyToManyAttribute ManyToMany
            {
                get { return manyToMany; }
                set
                {
                    manyToMany = value;
                    Type type = manyToMany.Many2ManyType;
                    var relation = new Many2ManyMapping();
                    PropertyInfo[] propertyInfos = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty);
                    int keysFound = 0;
                    foreach (PropertyInfo propertyInfo in propertyInfos)
                    {
                        var many2ManyKey =
                            (Many2ManyKeyAttribute)propertyInfo.GetCustomAttributes(typeof(Many2ManyKeyAttribute), true).FirstOrDefault();
                        if (propertyInfo.CanWrite && many2ManyKey != null)
                        {
                            var keyMapping = new Many2ManyKeyMapping { KeyPropertyInfo = propertyInfo, ReferenceType = many2ManyKey.RelationType };
                            switch (keysFound)
                            {
                                case 0:
                                    relation.FirstKey = keyMapping;
                                    break;
                                case 1:
                                    relation.SecondKey = keyMapping;
                                    break;
                                default:
                                    throw new NotSupportedException("Only two relation keys are supported for the Many 2 Many relation");
                            }
                            keysFound ++;
                        }
                    }

                    Many2ManyMapping = relation;
                }
            }

            public Many2ManyMapping Many2ManyMapping { get;private set; }

            public PropertyRelationMapping(PropertyInfo propertyInfo)
            {
                PropertyInfo = propertyInfo;
            }
        }

        public class Many2ManyMapping
        {
            public Many2ManyKeyMapping FirstKey { get; set; }

            public Many2ManyKeyMapping SecondKey { get; set; }
        }

        public class Many2ManyKeyMapping
        {
            public Type ReferenceType { get; set; }

            public PropertyInfo KeyPropertyInfo { get; set; }
        }

        private static RelationMapping CreateRelationMapping(Type type)
        {
            var relationMapping = new RelationMapping(type);
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty);
            foreach (PropertyInfo propertyInfo in properties)
            {
                object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(RelationAttribute), true);

                if (propertyInfo.CanWrite && customAttributes.Length > 0)
                {
                    var propertyRelationMapping = new PropertyRelationMapping(propertyInfo);

                    foreach (object attribute in customAttributes)
                    {
                        if (attribute is ForeignKeyAttribute)
                        {
                            propertyRelationMapping.ForeignKey = (ForeignKeyAttribute)attribute;
                        }
                        else if (attribute is PropertyBagAttribute)
                        {
                            propertyRelationMapping.PropertyBag = (PropertyBagAttribute)attribute;
                        }
                        else if (attribute is ManyToManyAttribute)
                        {
                            propertyRelationMapping.ManyToMany = (ManyToManyAttribute)attribute;
                        }
                    }

                    relationMapping.AddRelation(propertyRelationMapping);
                }
            }

            return relationMapping;
        }

        public IEnumerable<T> GetAll<T>() where T : IEntity, new()
        {
            IEnumerable<T> result = Table<T>().ToList();
            Type type = typeof(T);
            if (!typeof(IEntity).IsAssignableFrom(type)) return result;
            RelationMapping relationMapping = GetRelationMapping(type);
            if (relationMapping.HasRelations)
            {
                LoadRelations((List<T>)result, relationMapping);
            }

            return result;
        }
        
        public T Get<T>(int id) where T : class, IEntity, new()
        {
            T data = Table<T>().SingleOrDefault(t => t.Id == id);
            if (data == null) return null;

            Type type = typeof(T);
            RelationMapping relationMapping = GetRelationMapping(type);
            if (relationMapping.HasRelations)
            {
                LoadRelations(new[] { data }, relationMapping);
            }

            return data;
        }

        public int Save<T>(T entity) where T : IEntity, new()
        {
            bool exists = Table<T>().Any(e => e.Id == entity.Id);

            if (exists)
            {
                //Store new relational data and set the relation foreign key
                SaveRelations(entity);

                Update(entity);

                return entity.Id;
            }
            else
            {
                SaveRelations(entity);

                Insert(entity);

                return entity.Id;
            }
        }

        public int InsertAll<T>(IEnumerable<T> entities) where T : IEntity, new()
        {
            T[] array = (entities as T[]) ?? entities.ToArray();
            RelationMapping relationMapping = GetRelationMapping(typeof(T));
            if (relationMapping.HasRelations)
            {
                foreach (T entity in array)
                {
                    //Store new relational data and set the relation foreign key
                    StoreRelations(entity, relationMapping);
                }
            }
            return InsertAll(array,true);
        }

        public int Delete<T>(int id) where T : IEntity, new()
        {
            var entity = new T { Id = id };
            return Delete(entity);
        }

        public int Delete<T>(T entity) where T : IEntity, new()
        {
            return base.Delete(entity);
        }

        public IEnumerable<T> SimpleQuery<T>(System.Linq.Expressions.Expression<Func<T, bool>> predicate) where T : new()
        {
            IEnumerable<T> result = Table<T>().Where(predicate).ToList();

            Type type = typeof(T);
            if (!typeof(IEntity).IsAssignableFrom(type)) return result;
            RelationMapping relationMapping = GetRelationMapping(type);
            if (relationMapping.HasRelations)
            {
                LoadRelations((List<T>)result, relationMapping);
            }

            return result;
        }

        public IEnumerable<T> RunSqlQuery<T>(string selectSql, params object[] parameters) where T : new()
        {
            var result = Query<T>(selectSql,parameters).ToList();

            Type type = typeof(T);
            if (!typeof(IEntity).IsAssignableFrom(type)) return result;
            RelationMapping relationMapping = GetRelationMapping(type);
            if (relationMapping.HasRelations)
            {
                LoadRelations((List<T>)result, relationMapping);
            }

            return result;
        }

        /**********
         *** PRIVATE METHODS START
         **********/

        /// <summary>
        /// save relations only if the entity type
        /// supports eager loading
        /// </summary>
        private void SaveRelations<T>(T entity) where T : IEntity, new()
        {
            RelationMapping relationMapping = GetRelationMapping(typeof(T));
            if (relationMapping.HasRelations)
            {
                //Store new relational data and set the relation foreign key
                StoreRelations(entity, relationMapping);
            }
        }

        /// <summary>
        /// Saves a single relation.
        /// </summary>
        private int Save(object foreignEntity)
        {
            if (foreignEntity == null)
            {
                return -1;
            }

            MethodInfo mi = GetType().GetMethod("Save");
            mi = mi.MakeGenericMethod(new[] { foreignEntity.GetType() });
            return (int)mi.Invoke(this, new object[] { foreignEntity });
        }

        private void StoreRelations<T>(T entity, RelationMapping relationMapping)
            where T : IEntity
        {
            foreach (PropertyRelationMapping propertyRelation in relationMapping.PropertyRelations)
            {
                if (propertyRelation.ForeignKey != null)
                {
                    object value = propertyRelation.PropertyInfo.GetValue(entity, null);
                    Save(value);
                    if (value != null)
                    {
                        propertyRelation.RelationPropertyInfo.SetValue(entity, ((IEntity)value).Id, null);
                    }
                }
                else if (propertyRelation.PropertyBag != null)
                {
                    var propertyBag = (IEnumerable)propertyRelation.PropertyInfo.GetValue(entity, null);
                    TableMapping propertyBagTableMapping = GetMapping(propertyRelation.PropertyBag.Type);
                    int deletedRows = Execute("delete from " + propertyBagTableMapping.TableName + " where " + propertyRelation.PropertyBag.PropertyName + "=" + entity.Id);
                    Console.Out.WriteLine("Bag rows deleted from {0} before storing property bag: {1}",
                                          propertyBagTableMapping.TableName, deletedRows);
                    if (propertyBag == null) continue;

                    foreach (object value in propertyBag)
                    {
                        propertyRelation.RelationPropertyInfo.SetValue(value, entity.Id, null);
                        Save(value);
                    }
                }
                else if (propertyRelation.ManyToMany != null)
                {
                    Many2ManyMapping many2manyRelation = propertyRelation.Many2ManyMapping;
                    var relatedObjects = (IEnumerable)propertyRelation.PropertyInfo.GetValue(entity, null);
                    int currentEntityId = entity.Id;
                    var selfType = entity.GetType();
                    TableMapping many2manyTableMapping = GetMapping(propertyRelation.ManyToMany.Many2ManyType);
                    PropertyInfo propertyToSearchMatchInM2Many;
                    if (many2manyRelation.FirstKey.ReferenceType == selfType)
                        propertyToSearchMatchInM2Many = many2manyRelation.FirstKey.KeyPropertyInfo;
                    else if (many2manyRelation.SecondKey.ReferenceType == selfType)
                        propertyToSearchMatchInM2Many = many2manyRelation.SecondKey.KeyPropertyInfo;
                    else
                        throw new NorrimexMappingException("Non of the columns in the m2m mapping have a reference to the " + selfType.Name + " type");

                    Execute(String.Format("delete from {0} where {1}={2}", many2manyTableMapping.TableName, propertyToSearchMatchInM2Many.Name, currentEntityId));
                    if (relatedObjects == null) continue;

                    foreach (object otherSideObject in relatedObjects)
                    {
                        int otherSideEntityId = ((IEntity)otherSideObject).Id;

                        Type type = propertyRelation.ManyToMany.Many2ManyType;
                        ConstructorInfo constructorInfo = type.GetConstructor(Type.EmptyTypes);
                        Debug.Assert(constructorInfo != null, "constructorInfo != null");
                        object many2manyObject = constructorInfo.Invoke(null);
                        if (many2manyRelation.FirstKey.ReferenceType == selfType)
                            many2manyRelation.FirstKey.KeyPropertyInfo.SetValue(many2manyObject, currentEntityId, null);
                        else if (many2manyRelation.FirstKey.ReferenceType == propertyRelation.ManyToMany.ForeignType) //the other side
                            many2manyRelation.FirstKey.KeyPropertyInfo.SetValue(many2manyObject, otherSideEntityId, null);
                        else
                            throw new NorrimexMappingException("Type [" + many2manyRelation.FirstKey.ReferenceType + "] specified as a FirstKeyType in the Many2ManyKeyAttribute is not a type of either referenced objects. Check your mapping.");

                        if (many2manyRelation.SecondKey.ReferenceType == propertyRelation.ManyToMany.ForeignType) //the other side
                            many2manyRelation.SecondKey.KeyPropertyInfo.SetValue(many2manyObject, otherSideEntityId, null);
                        else if (many2manyRelation.SecondKey.ReferenceType == selfType)
                            many2manyRelation.SecondKey.KeyPropertyInfo.SetValue(many2manyObject, currentEntityId, null);
                        else
                            throw new NorrimexMappingException("Type [" + many2manyRelation.SecondKey.ReferenceType + "] specified as a SecondKeType in the Many2ManyKeyAttribute is not a type of either referenced objects. Check your mapping.");

                        Save(many2manyObject);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the query as in base.Query, but loads any 1-1 or 1-N relations eagerly on the 
        /// resulting set. So does not support lazy loading of these relations.				
        /// </summary>
        private List<object> QueryExt(TableMapping tableMapping, string query, params object[] parameters)
        {
            List<object> result = Query(tableMapping, query, parameters).ToList();
            if (result.Count == 0) return result;
            Type type = result[0].GetType();
            if (!typeof(IEntity).IsAssignableFrom(type)) return result;

            RelationMapping relationMapping = GetRelationMapping(type);
            if (relationMapping.HasRelations)
            {
                LoadRelations(result, relationMapping, type);
            }

            return result;
        }

        private void LoadRelations<T>(IEnumerable<T> data, RelationMapping relationMapping, Type entityType = null)
            where T : new()
        {
            if (entityType == null) entityType = typeof(T);
            var dataArray = data as T[] ?? data.ToArray();
            if (data == null || !dataArray.Any()) return;
            TableMapping tableMapping = GetMapping(entityType);
            Dictionary<int, IEntity> entitiesById = dataArray.OfType<IEntity>().ToDictionary(entity => entity.Id);
            int length = entitiesById.Count;

            foreach (PropertyRelationMapping propertyRelation in relationMapping.PropertyRelations)
            {
                if (propertyRelation.ForeignKey != null)
                {
                    ForeignKeyAttribute foreignKey = propertyRelation.ForeignKey;
                    TableMapping foreignTableMapping = GetMapping(foreignKey.Type);

                    var query = new StringBuilder("select * from ")
                            .Append(foreignTableMapping.TableName).Append("  where ")
                            .Append(foreignTableMapping.PK.Name).Append(" in (");
                    int idx = 0;
                    bool foundIds = false;
                    foreach (IEntity entity in entitiesById.Values)
                    {
                        var value = propertyRelation.RelationPropertyInfo.GetValue(entity, null);
                        if (value == null) continue;
                        foundIds = true;
                        if (idx > 0)
                            query.Append(',');
                        query.Append(value);
                        idx++;
                    }
                    if (!foundIds)
                    {
                        continue;
                    }
                    query.Append(")");

                    var relatedObjects = QueryExt(foreignTableMapping, query.ToString()).OfType<IEntity>().ToDictionary(re => re.Id);
                    foreach (IEntity entity in entitiesById.Values)
                    {
                        var foreignKeyValue = propertyRelation.RelationPropertyInfo.GetValue(entity, null);
                        if (foreignKeyValue == null) continue;
                        var foreignKeyInt = (int) foreignKeyValue;
                        IEntity relation;
                        if (relatedObjects.TryGetValue(foreignKeyInt, out relation))
                        {
                            propertyRelation.PropertyInfo.SetValue(entity, relation, null);
                        }
                    }
                }
                else if (propertyRelation.PropertyBag != null)
                {
                    //load property bag 
                    PropertyBagAttribute propertyBag = propertyRelation.PropertyBag;

                    TableMapping propertyBagTableMapping = GetMapping(propertyBag.Type);
                    var query = new StringBuilder("select  * from ")
                                            .Append(propertyBagTableMapping.TableName).Append(" where ")
                                            .Append(propertyBag.PropertyName).Append(" in (");

                    int idx = 0;
                    foreach (IEntity entity in entitiesById.Values)
                    {
                        idx++;
                        query.Append(entity.Id);
                        // Parents without bag rows get an empty list, not null.
                        propertyRelation.PropertyInfo.SetValue(entity, CreateNewPropertyValue(propertyRelation.PropertyInfo), null);
                        if (idx < length)
                            query.Append(',');
                    }
                    query.Append(") order by " + propertyBag.PropertyName);

                    List<object> propertyBagResults = QueryExt(propertyBagTableMapping, query.ToString());

                    //store per parent
                    var propertyBagPerParentId = new Dictionary<int, IList>();
                    foreach (object subItem in propertyBagResults)
                    {
                        var relatedEntityId = (int)propertyRelation.RelationPropertyInfo.GetValue(subItem, null);
                        IList propertyList;
                        if (!propertyBagPerParentId.TryGetValue(relatedEntityId, out propertyList))
                        {
                            //new parent item
                            propertyList = (IList)CreateNewPropertyValue(propertyRelation.PropertyInfo);
                            propertyBagPerParentId.Add(relatedEntityId, propertyList);
                            var relationEntity = entitiesById[relatedEntityId];
                            propertyRelation.PropertyInfo.SetValue(relationEntity, propertyList, null);
                        }
                        propertyList.Add(subItem);
                    }
                }
                else if (propertyRelation.ManyToMany != null)
                {
                    //load many to many
                    Many2ManyMapping many2manyRelation = propertyRelation.Many2ManyMapping;
                    TableMapping relationManyToManyTableMapping = GetMapping(propertyRelation.ManyToMany.Many2ManyType);
                    TableMapping relationTableMapping;
                    Many2ManyKeyMapping otherKeyMapping, relationKeyMapping;
                    if (many2manyRelation.FirstKey.ReferenceType == entityType)
                    {
                        otherKeyMapping = many2manyRelation.FirstKey;
                        relationKeyMapping = many2manyRelation.SecondKey;
                        relationTableMapping = GetMapping(many2manyRelation.SecondKey.ReferenceType);
                    }
                    else if (many2manyRelation.SecondKey.ReferenceType == entityType)
                    {
                        otherKeyMapping = many2manyRelation.SecondKey;
                        relationKeyMapping = many2manyRelation.FirstKey;
                        relationTableMapping = GetMapping(many2manyRelation.FirstKey.ReferenceType);
                    }
                    else
                    {
                        throw new NorrimexMappingException(string.Format("No many 2 many mapping found for the type {0}", entityType.Name));
                    }
                    var query = new StringBuilder("select * from ")
                           .Append(relationManyToManyTableMapping.TableName).Append(" where ")
                           .Append(otherKeyMapping.KeyPropertyInfo.Name).Append(" in (");
                    var relationQuery = new StringBuilder("select distinct oth.* from ")
                            .Append(relationManyToManyTableMapping.TableName).Append(" rel join ")
                            .Append(relationTableMapping.TableName).Append(" oth on oth.")
                            .Append(relationTableMapping.PK.Name).Append(" = rel.").Append(relationKeyMapping.KeyPropertyInfo.Name)
                            .Append(" where rel.").Append(otherKeyMapping.KeyPropertyInfo.Name).Append(" in (");

                    int idx = 0;
                    var propertyBagPerParentId = new Dictionary<int, IList>();
                    foreach (IEntity entity in entitiesById.Values)
                    {
                        idx++;
                        relationQuery.Append(entity.Id);
                        query.Append(entity.Id);

                        //store per parent
                        var propertyValue = (IList)CreateNewPropertyValue(propertyRelation.PropertyInfo);

                        propertyBagPerParentId.Add(entity.Id, propertyValue);
                        propertyRelation.PropertyInfo.SetValue(entity, propertyValue, null);
                        if (idx < length)
                        {
                            relationQuery.Append(',');
                            query.Append(',');
                        }
                    }
                    relationQuery.Append(") ");
                    query.Append(") ");

                    IEnumerable<IMany2ManyRelation> relations =
                        QueryExt(relationManyToManyTableMapping, query.ToString()).OfType<IMany2ManyRelation>();
                    IEnumerable<IEntity> relationObject =
                        QueryExt(relationTableMapping, relationQuery.ToString()).OfType<IEntity>();

                    foreach (IEntity entity in relationObject)
                    {
                        IEnumerable<int> otherKeys = relations.Where(mr => (int)relationKeyMapping.KeyPropertyInfo.GetValue(mr, null) == entity.Id)
                            .Select(mr => (int)otherKeyMapping.KeyPropertyInfo.GetValue(mr, null));
                        foreach (int relationKey in otherKeys)
                        {
                            propertyBagPerParentId[relationKey].Add(entity);
                        }
                    }
                }
            }
        }

        private static object CreateNewPropertyValue(PropertyInfo propertyInfo)
        {
            Type type = propertyInfo.PropertyType;
            return type.GetConstructor(Type.EmptyTypes).Invoke(null);
        }
    }
}
