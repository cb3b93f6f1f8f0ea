namespace telnorix.Base.Interfaces
{
    /// <summary>
    /// Supplies the salt <see cref="CryptoHelper"/> uses instead of its own.
    /// </summary>
    public interface ICryptoSaltProvider
    {
        byte[] Salt { get; }
    }
}
