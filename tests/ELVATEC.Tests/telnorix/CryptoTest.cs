using System.Text;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace telnorix.Tests
{
    /// <summary>
    ///This is a test class for CryptoTest and is intended
    ///to contain all CryptoTest Unit Tests
    ///</summary>
    [TestClass()]
    public class CryptoTest
    {


        private TestContext testContextInstance;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        /// <summary>
        ///A test for EncryptStringAES and DecryptStringAES
        ///</summary>
        [TestMethod()]
        public void TestInternalSalt()
        {
            // Run here without a salt provider, and again from TestExternalSalt with one
            // registered.
            string encrypted = Base.CryptoHelper.EncryptStringAES("password", "secret");
            string decrypted = Base.CryptoHelper.DecryptStringAES(encrypted, "secret");
            // Decrypting with the same password must give back the plain text exactly.
            Assert.AreEqual(decrypted, "password");
        }

        class TestCryptoSaltProvider : Base.Interfaces.ICryptoSaltProvider
        {
            public byte[] Salt
            {
                // A new array on each read with the same bytes, so encryption and decryption use
                // the same salt.
                get { return Encoding.ASCII.GetBytes("iuouoi98y7"); }
            }
        }
        /// <summary>
        ///A test for EncryptStringAES and DecryptStringAES
        ///</summary>
        [TestMethod()]
        public void TestExternalSalt()
        {
            // Registered in the shared container, it stays there for later tests until the
            // container is rebuilt.
            Unity.UnityContainerExtensions.RegisterInstance<Base.Interfaces.ICryptoSaltProvider>(Base.UnityHelper.Container, new TestCryptoSaltProvider());
            TestInternalSalt();
        }

    }
}
