namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    public class EntityCore<T> { }
    public interface IEntityFieldCore { }
    public interface IEntityFields2 { }
    public interface IEntityUidSupport { }
}
