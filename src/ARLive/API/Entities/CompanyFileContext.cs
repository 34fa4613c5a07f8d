/*
 * Company file settings shapes: a journal status, the two kinds of default account setting with a
 * nullable AccountId, and fiscal year properties.
 */
namespace VALNEVIK.ARLive.API.Entities
{
    public enum JStatus { SaveAsDraft }
    public enum DefaultAccountSettingType { CurrentEarnings, RetainedEarnings }

    public interface IDefaultAccountSetting
    {
        int? AccountId { get; }
    }

    public interface IAccountingProperties
    {
        int CurrentFiscalYear { get; }
        int LastFiscalMonth { get; }
    }
}
