using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Zendavia.Shared.BuildingBlocks.Security;

/// <summary>
/// Server-certificate validation helpers for outbound TLS connections to private-PKI hosts
/// (e.g. MinIO bound to <c>127.0.0.1</c> with a cert issued by Vault's internal CA, where
/// the literal name <c>localhost</c> is never in the SAN list).
/// </summary>
/// <remarks>
/// Use <see cref="TrustIssuersFromPemFile"/> when the runtime trust store does not
/// contain the issuing CA but the PEM file is trusted out-of-band (e.g. a Vault PKI
/// intermediate or root mounted from a Kubernetes secret). Certificates whose leaf is
/// signed by an issuer in that file pass; everything else fails with
/// <see cref="SslPolicyErrors.RemoteCertificateChainErrors"/> INTACT.
/// </remarks>
public static class CaCertificateValidation
{
	/// <summary>
	/// Returns a callback that accepts a server certificate when its chain to a
	/// <see cref="X509Chain.ChainPolicy"/> custom trust anchor built from
	/// <paramref name="caCertificatePath"/> can be built. The leaf cert is required to
	/// be signed by one of the roots in the file. Revocation checking is skipped
	/// because private PKIs typically do not publish OCSP or CRL endpoints.
	/// </summary>
	public static RemoteCertificateValidationCallback TrustIssuersFromPemFile(string caCertificatePath)
	{
		// The bundle is read once, when the callback is created, and not on each handshake.
		var roots = new X509Certificate2Collection();
		roots.ImportFromPemFile(caCertificatePath);
		// An empty bundle would make every custom-trust chain fail, so this fails at setup
		// instead.
		if (roots.Count == 0)
			throw new CryptographicException($"No certificates were found in the CA bundle at '{caCertificatePath}'.");

		return (_, certificate, _, errors) =>
		{
			// Pass if the runtime would have validated this certificate without help.
			if (errors == SslPolicyErrors.None) return true;

			// Only chain-of-trust errors are recoverable by extra trust anchors.
			// Name mismatch, expiry, or revocation are out of scope for this helper.
			if (errors != SslPolicyErrors.RemoteCertificateChainErrors || certificate is null)
				return false;

			// A new chain is built on each call and disposed after it.
			using var chain = new X509Chain();
			chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
			// With CustomRootTrust only certificates from the bundle act as anchors; the machine
			// store is ignored for this chain. The server's own chain argument is discarded, so
			// issuers must come from the bundle.
			chain.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
			chain.ChainPolicy.CustomTrustStore.AddRange(roots);

			// The certificate is copied from its raw bytes, so disposing this copy leaves the
			// handshake's certificate untouched.
			using var leaf = X509CertificateLoader.LoadCertificate(certificate.GetRawCertData());

			return chain.Build(leaf);
		};
	}
}
