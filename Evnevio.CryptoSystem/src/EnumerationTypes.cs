/*
 * Names the supported algorithms and the direction a transform works in.
 */
namespace Evnevio.CryptoSystem {
    public enum CryptoSystems {
        DESCrypto, RIJNCrypto
    }

    public enum CryptoMode {
        Encrypt, Decrypt
    }
}
