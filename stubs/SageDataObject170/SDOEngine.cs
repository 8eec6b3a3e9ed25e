// Stand-in for Sage Data Objects v17: the engine, its licence switch and its last error.
// Sage 50 and its SDK can't be had here; see README.md.
namespace SageDataObject170
{
    public enum ErrorCode
    {
        ERR_UNKNOWN = 0,
        ERR_PASSWORD,
        ERR_INSUFFICIENTPERMISSIONS,
        ERR_USERNAMENOTSET,
        ERR_INVALIDCOMPANY,
        ERR_INVALIDLICENSE,
        ERR_COMPANYALREADYOPEN,
        ERR_COMPANYINVALIDPATH,
        ERR_WKSALREADYCONNECTED
    }

    public class SDOError
    {
        public ErrorCode Code { get; internal set; }
        public string Text { get; internal set; }
    }

    public class SDOEngine
    {
        // The registered switch: false until a test's own call sets it. Register never sets it.
        public static bool Registered;

        private readonly SDOError lastError = new SDOError();

        public SDOEngine()
        {
            Workspaces = new Workspaces(this);
        }

        public Workspaces Workspaces { get; private set; }

        public SDOError LastError
        {
            get { return lastError; }
        }

        public bool IsRegistered
        {
            get { return Registered; }
        }

        public bool Register(string serialNumber, string activationKey, string appReference, string companyName, int version)
        {
            SetError(ErrorCode.ERR_INVALIDLICENSE, "SDO is not registered");
            return false;
        }

        internal void SetError(ErrorCode code, string text)
        {
            lastError.Code = code;
            lastError.Text = text;
        }
    }

    public class Workspaces
    {
        private readonly SDOEngine engine;

        internal Workspaces(SDOEngine engine)
        {
            this.engine = engine;
        }

        public object Add(string name)
        {
            return new WorkSpace(engine);
        }
    }
}
