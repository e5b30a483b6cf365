using System.Runtime.InteropServices;

namespace SKYPE4COMLib
{
	// The co-class interfaces of the Skype4COM type library, each under the IID of the interface it
	// stands for; ISkype hands them out and takes them in.
	[ComImport, Guid("76036886-436C-405F-A96E-7835CCFB82F3"), TypeIdentifier]
	public interface Call : ICall { }

	[ComImport, Guid("72E1EC13-0DF9-48AE-8A31-E2900D85BA55"), TypeIdentifier]
	public interface CallCollection { }

	[ComImport, Guid("4CFF5C70-3C95-4566-824A-FA164586D535"), TypeIdentifier]
	public interface ChatMessage { }

	[ComImport, Guid("838731B0-88E7-4BED-81DC-B35CA8433341"), TypeIdentifier]
	public interface Client { }

	[ComImport, Guid("F825FE12-9826-4BD2-BF7E-1ED95B8480FE"), TypeIdentifier]
	public interface ParticipantCollection { }

	[ComImport, Guid("2BC8C53B-3312-4A77-AC87-31DF18A1EC51"), TypeIdentifier]
	public interface Settings { }

	[ComImport, Guid("D0BC5168-A518-4192-9D20-0B907B23C4D1"), TypeIdentifier]
	public interface User { }

	[ComImport, Guid("EC163200-44EB-483B-907F-A8C1CF56B8EE"), TypeIdentifier]
	public interface UserCollection { }
}
