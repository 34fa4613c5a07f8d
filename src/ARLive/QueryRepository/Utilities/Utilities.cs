namespace VALNEVIK.ARLive.QueryRepository.Utilities
{
    public enum ScopedValues { }
}
