namespace VALNEVIK.Huxley.API.Projections
{
    public interface ILiveCardRegistrationProjection { }
    public interface IPayRunDocument { }
    public interface IPaySuperEmployeeRegistrationProjection { }
    public interface IAccountProjection { }
    public interface IEmployeePayrollDetailProjection { }
    public interface IPayRunDocumentProjection { }
    public interface IAccountingPropertiesValidationProjection { }
    public interface IPayRunReferenceDataContainer { }
}
