// Stands in for the LLBLGen Pro ORM runtime (SD.LLBLGen.Pro.ORMSupportClasses), which no package registry serves.
namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public interface IEntityFieldCore
    {
        string Name { get; }
        object CurrentValue { get; set; }
        object DbValue { get; }
        bool IsChanged { get; set; }
        void ForcedCurrentValueWrite(object value, object dbValue);
    }

    public class EntityField2 : IEntityFieldCore
    {
        public EntityField2(string name) => Name = name;
        public string Name { get; }
        public object CurrentValue { get; set; }
        public object DbValue { get; private set; }
        public bool IsChanged { get; set; }

        // Writes both values as if read from the database: the field does not become changed.
        public void ForcedCurrentValueWrite(object value, object dbValue)
        {
            CurrentValue = value;
            DbValue = dbValue;
        }
    }

    public interface IEntityFields2
    {
        IEntityFieldCore this[int index] { get; }
        IEntityFieldCore this[string name] { get; }
    }

    public class EntityFields2 : IEntityFields2
    {
        private readonly IEntityFieldCore[] fields;
        public EntityFields2(IEnumerable<string> names) => fields = names.Select(n => (IEntityFieldCore)new EntityField2(n)).ToArray();
        public IEntityFieldCore this[int index] => fields[index];
        public IEntityFieldCore this[string name] => fields.FirstOrDefault(f => f.Name == name);
    }

    public abstract class EntityCore<TFields>
    {
        protected EntityCore(TFields fields) => Fields = fields;
        public TFields Fields { get; }
        public bool IsNew { get; set; } = true;
    }

    public abstract class EntityBase2 : EntityCore<IEntityFields2>
    {
        protected EntityBase2(IEnumerable<string> fieldNames) : base(new EntityFields2(fieldNames)) { }

        protected T GetValue<T>(string fieldName) => Fields[fieldName].CurrentValue is T value ? value : default;

        // A field becomes changed only when the new value differs from the current one.
        protected void SetValue(string fieldName, object value)
        {
            var field = Fields[fieldName];
            if (!Equals(field.CurrentValue, value))
            {
                field.CurrentValue = value;
                field.IsChanged = true;
            }
        }
    }

    // As in the ORM, adding an entity to a related collection sets the entity's reference to the collection's owner.
    public class EntityCollection<TEntity> : Collection<TEntity> where TEntity : EntityBase2
    {
        private readonly Action<TEntity> setOwner;
        public EntityCollection(Action<TEntity> setOwner = null) => this.setOwner = setOwner;

        public void AddRange(IEnumerable<TEntity> entities)
        {
            foreach (var entity in entities)
            {
                Add(entity);
            }
        }

        // Every way in (Add, Insert, AddRange) passes here.
        protected override void InsertItem(int index, TEntity entity)
        {
            setOwner?.Invoke(entity);
            base.InsertItem(index, entity);
        }
    }

    public interface IEntityUidSupport
    {
        bool UseSuppliedUid { get; }
    }
}
