/*
 * Wraps the accounting data-object engine for COM callers, using one engine with two named
 * workspaces. The constructor creates the engine and both workspaces, `TestConnection` checks a
 * login on the test workspace and then disconnects it, and `Connect` leaves the main workspace
 * open for all later work. `GetSupplier` and `GetCustomer` return fresh data objects bound to the
 * main workspace. Sales invoices are built from two pieces of shared state, the `items` collection
 * filled by the caller and the header `hdr`, which exists only once `GetInvoiceHeader` has been
 * called, and each sales post then empties `items`. Failures are shown in a message box built from
 * the engine's last error, and the method returns false.
 */
using System;
using SageDataObject170;
using System.Windows.Forms;

namespace SDOv17
{
  /// <summary>
  /// With `ClassInterfaceType.None` no class interface is generated, so COM clients created through
  /// this ProgId reach the object only through the `ISDO` interface.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Runtime.InteropServices.ProgIdAttribute("SDOv17.SDO")]
  [
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)
  ]
  public class SDO : ISDO
  {
    /// <summary>
    /// Created once per instance in the constructor and shared by both workspaces; every error
    /// message reads `LastError` from it.
    /// </summary>
    private SageDataObject170.SDOEngine engine = null;
    /// <summary>
    /// Main workspace: opened by `Connect` and used by every retrieval and posting method, so those
    /// need a successful `Connect` first.
    /// </summary>
    private WorkSpace workspace = null;
    /// <summary>
    /// Used only by `TestConnection`, so a trial login never disturbs the main workspace's
    /// connection.
    /// </summary>
    private WorkSpace testWorkspace = null;
    /// <summary>
    /// Holds the last object returned by `GetCustomer`; each call overwrites it.
    /// </summary>
    private CustomerData customer;
    private SupplierData supplier;
    /// <summary>
    /// The login values from the latest `Connect` call, stored before the engine registration
    /// check, so they are kept even when that call fails.
    /// </summary>
    private string mPath;
    private string mUsername;
    private string mPassword;
    private string mUnique;
    /// <summary>
    /// A single collection that lives as long as this object; callers fill it through
    /// `GetInvoiceItemCollection`, and each sales post empties it.
    /// </summary>
    private InvoiceItemCollection items = null;
    /// <summary>
    /// Null until `GetInvoiceHeader` runs; both `PostSalesInvoice` overloads read it directly.
    /// </summary>
    private InvoiceHeader hdr;

    public SDO()
    {
      // Both workspaces are added right away under fixed names, so every connect method can assume
      // they exist.
      this.engine = new SDOEngine();
      if (this.engine != null)
      {
        workspace = (WorkSpace)this.engine.Workspaces.Add("SDO");  
        testWorkspace = (WorkSpace)this.engine.Workspaces.Add("SDOTest");
      }

      items = new InvoiceItemCollection();
    }

    ~SDO()
    {
      // Only drops references; no workspace is disconnected here.
      items = null;
      workspace = null;
      engine = null;
    }

    //Connection Functions
    public bool TestConnection(string path, string username, string password, string unique)
    {
      // `c` holds the connect result and stays false on every failure path. Registration is tried
      // only when the engine reports it is not already registered.
      bool c = false;
      bool b = engine.IsRegistered;

      if (!b)
      {
        b = engine.Register("YOUR_SERIAL_NUMBER", "YOUR_ACTIVATION_KEY", "YOUR_APP_REFERENCE", "YOUR_COMPANY_NAME", 12);
      }

      // If registration fails, the error is shown and the method returns before touching the test
      // workspace, so no `Disconnect` is needed on this path.
      if (!b)
      {
        MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error);

        return false;
      }

      try
      {
        // The connect call can throw rather than return false; the catch then reads the reason
        // from `engine.LastError` instead of from the exception.
        c = testWorkspace.Connect(path, username, password, unique);
      }
      catch (Exception)
      {
        // Seven error codes show the same logon message. `ERR_WKSALREADYCONNECTED` and any other
        // code show nothing, but the result is still forced to false below.
        switch (this.engine.LastError.Code)
        {
          case ErrorCode.ERR_PASSWORD:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_INSUFFICIENTPERMISSIONS:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_USERNAMENOTSET:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_INVALIDCOMPANY:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_INVALIDLICENSE:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_COMPANYALREADYOPEN:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_COMPANYINVALIDPATH:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_WKSALREADYCONNECTED:
            break;
          default:
            break;
        }

        c = false;
      }

      // Runs after both success and a caught failure, so the test workspace is always left
      // disconnected and later tests start from a clean state.
      testWorkspace.Disconnect();

      return c;
    }

    public bool Connect(string path, string username, string password, string unique)
    {
      mPath = path;
      mUsername = username;
      mPassword = password;
      mUnique = unique;

      // Same registration and error-reporting sequence as `TestConnection`, but on the main
      // workspace and with no disconnect afterwards.
      bool c = false;
      bool b = engine.IsRegistered;

      if (!b)
      {
        b = engine.Register("YOUR_SERIAL_NUMBER", "YOUR_ACTIVATION_KEY", "YOUR_APP_REFERENCE", "YOUR_COMPANY_NAME", 12);
      }

      if (!b)
      {
        MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error);

        return false;
      }

      try
      {
        // On success the main workspace stays connected until `Disconnect` is called; the
        // retrieval and posting methods depend on that open connection.
        c = workspace.Connect(mPath, mUsername, mPassword, mUnique);        
      }
      catch (Exception)
      {
        switch (this.engine.LastError.Code)
        {
          case ErrorCode.ERR_PASSWORD:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_INSUFFICIENTPERMISSIONS:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_USERNAMENOTSET:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_INVALIDCOMPANY:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_INVALIDLICENSE:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_COMPANYALREADYOPEN:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_COMPANYINVALIDPATH:
            MessageBox.Show("Logon Failed Due to: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
          case ErrorCode.ERR_WKSALREADYCONNECTED:
            break;
          default:
            break;
        }

        c = false;
      }
     

      return c;
    }

    public void Disconnect()
    {
      // Closes only the main workspace; the test workspace is already closed at the end of each
      // `TestConnection`.
      workspace.Disconnect();
    }

    //Object Retrieval Functions
    public SupplierData GetSupplier()
    {
      // Each call builds a new supplier object and binds it to the shared workspace and engine, so
      // it works through whatever connection is open at the time.
      SupplierData tmpSupplier = new SupplierData();

      if (tmpSupplier != null)
        tmpSupplier.SetWorkspace(workspace, engine);

      supplier = tmpSupplier;

      return tmpSupplier;
    }

    public CustomerData GetCustomer()
    {
      CustomerData tmpCustomer = new CustomerData();

      if (tmpCustomer != null)
        tmpCustomer.SetWorkspace(workspace, engine);

      customer = tmpCustomer;

      return tmpCustomer;
    }

    public InvoiceItemCollection GetInvoiceItemCollection()
    {
      // Returns the same instance every time, so lines added through any returned reference are
      // the ones the next sales post sends.
      return items;
    }

    public InvoiceHeader GetInvoiceHeader()
    {
      // Each call replaces `hdr` with a new, empty header. Values set on an earlier header are
      // dropped, so the caller must fill the header returned by the last call before posting.
      return (hdr = new InvoiceHeader());
    }

    //Invoice Posting Functions
    public bool PostPurchaseInvoice(string accountRef, DateTime dueDate, string details, string invNo, double netAmt, double taxAmt, string nomCode, int taxCode, int deptCode)
    {
      // Builds one transaction with a header and a single split line. `dueDate` is written as the
      // date of both, and `details` is written to both as well.
      bool r = false;
      TransactionPost tran = (TransactionPost)workspace.CreateObject("TransactionPost");

      try
      {
        SDOHelper.Write(tran.Header, "ACCOUNT_REF", accountRef);
        SDOHelper.Write(tran.Header, "TYPE", (byte)6);
        SDOHelper.Write(tran.Header, "DATE", dueDate);
        SDOHelper.Write(tran.Header, "DETAILS", details);
        SDOHelper.Write(tran.Header, "INV_REF", invNo);

        
        SplitData split = (SplitData)SDOHelper.Add(tran.Items);        

        SDOHelper.Write(split, "TYPE", (byte)6);
        SDOHelper.Write(split, "NOMINAL_CODE", nomCode);
        // The casts to `short` wrap silently in C#'s default unchecked context; for example, a
        // `taxCode` of 40000 arrives as -25536.
        SDOHelper.Write(split, "TAX_CODE", (short)taxCode);
        SDOHelper.Write(split, "DATE", dueDate);
        SDOHelper.Write(split, "DETAILS", details);
        SDOHelper.Write(split, "DEPT_NUMBER", (short)deptCode);
        SDOHelper.Write(split, "NET_AMOUNT", netAmt);
        SDOHelper.Write(split, "TAX_AMOUNT", taxAmt);

        // `Update` commits the transaction and returns its success flag; a thrown error is caught
        // below and turned into false.
        r = tran.Update();
      }
      catch (Exception)
      {
        MessageBox.Show("The SDOv17 Generated the Following Error: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error);
        r = false;
      }

      tran = null;
      
      return r;
    }

    public bool PostSalesInvoice()
    {
      // The invoice type is fixed here; the overload that takes a ledger type sets it from its
      // argument instead. The invoice number is taken from `GetNextNumber` before any lines are
      // added.
      InvoicePost inv = (InvoicePost)workspace.CreateObject("InvoicePost");      
      bool r = false;

      try
      {       
        inv.Type = InvoiceType.INVOICE_SDN;
        SDOHelper.Write(inv.Header, "INVOICE_NUMBER", inv.GetNextNumber());

        // Copies each line from the shared `items` collection into a new engine line. Text fields
        // are cut to 60 characters and the nominal code to 8; for example, a 75-character
        // description keeps its first 60. A null text field throws here, and the catch reports the
        // post as failed.
        foreach (InvoiceItem item in items)
        {
          SageDataObject170.InvoiceItem nitem = (SageDataObject170.InvoiceItem)SDOHelper.Add(inv.Items);
          
          nitem.Text = item.Text.Length > 60 ? item.Text.Substring(0, 60) : item.Text;
          SDOHelper.Write(nitem, "TEXT", item.POST_TEXT.Length > 60 ? item.POST_TEXT.Substring(0, 60) : item.POST_TEXT);
          SDOHelper.Write(nitem, "SERVICE_ITEM_LINES", item.SERVICE_ITEM_LINES);
          // Every line is posted with a quantity of 1.0, whatever the item holds.
          SDOHelper.Write(nitem, "QTY_ORDER", 1.0);          
          SDOHelper.Write(nitem, "DESCRIPTION", item.DESCRIPTION.Length > 60 ? item.DESCRIPTION.Substring(0, 60) : item.DESCRIPTION);
          SDOHelper.Write(nitem, "NET_AMOUNT", item.NET_AMOUNT);
          SDOHelper.Write(nitem, "FULL_NET_AMOUNT", item.FULL_NET_AMOUNT);
          // Only the tax amount is rounded, to two decimal places; for example, 3.14159 becomes
          // 3.14. The net and unit amounts are passed through unchanged.
          SDOHelper.Write(nitem, "TAX_AMOUNT", Math.Round(item.TAX_AMOUNT, 2));
          SDOHelper.Write(nitem, "NOMINAL_CODE", item.NOMINAL_CODE.Length > 8 ? item.NOMINAL_CODE.Substring(0, 8) : item.NOMINAL_CODE);
          SDOHelper.Write(nitem, "TAX_CODE", item.TAX_CODE);
          SDOHelper.Write(nitem, "TAX_RATE", item.TAX_RATE);
          SDOHelper.Write(nitem, "UNIT_PRICE", item.UNIT_PRICE);
          SDOHelper.Write(nitem, "DEPT_NUMBER", item.DEPT_NUMBER);
        }
        
        //Header Stuff
        SDOHelper.Write(inv.Header, "INVOICE_DATE", hdr.INVOICE_DATE);
        // Every header string here is truncated with `.Length` and no null check, so any null
        // header field (or a null `hdr`) throws and the post fails. The other overload writes ""
        // for several of these fields instead.
        SDOHelper.Write(inv.Header, "NOTES_1", hdr.NOTES_1.Length > 60 ? hdr.NOTES_1.Substring(0, 60) : hdr.NOTES_1);
        SDOHelper.Write(inv.Header, "NOTES_2", hdr.NOTES_2.Length > 60 ? hdr.NOTES_2.Substring(0, 60) : hdr.NOTES_2);
        SDOHelper.Write(inv.Header, "NOTES_3", hdr.NOTES_3.Length > 60 ? hdr.NOTES_3.Substring(0, 60) : hdr.NOTES_3);
        SDOHelper.Write(inv.Header, "TAKEN_BY", hdr.TAKEN_BY.Length > 60 ? hdr.TAKEN_BY.Substring(0, 60) : hdr.TAKEN_BY);
        SDOHelper.Write(inv.Header, "ORDER_NUMBER", hdr.ORDER_NUMBER.Length > 7 ? hdr.ORDER_NUMBER.Substring(0, 7) : hdr.ORDER_NUMBER);
        SDOHelper.Write(inv.Header, "CUST_ORDER_NUMBER", hdr.CUST_ORDER_NUMBER.Length > 30 ? hdr.CUST_ORDER_NUMBER.Substring(0, 30) : hdr.CUST_ORDER_NUMBER);
        SDOHelper.Write(inv.Header, "PAYMENT_REF", hdr.PAYMENT_REF.Length > 8 ? hdr.PAYMENT_REF.Substring(0, 8) : hdr.PAYMENT_REF);
        SDOHelper.Write(inv.Header, "GLOBAL_NOM_CODE", hdr.GLOBAL_NOM_CODE.Length > 8 ? hdr.GLOBAL_NOM_CODE.Substring(0, 8) : hdr.GLOBAL_NOM_CODE);
        SDOHelper.Write(inv.Header, "GLOBAL_DETAILS", hdr.GLOBAL_DETAILS.Length > 60 ? hdr.GLOBAL_DETAILS.Substring(0, 60) : hdr.GLOBAL_DETAILS);        
        // The type code is fixed in this overload, while the other one copies
        // `hdr.INVOICE_TYPE_CODE`.
        SDOHelper.Write(inv.Header, "INVOICE_TYPE_CODE", (byte)2);
        SDOHelper.Write(inv.Header, "ITEMS_NET", hdr.ITEMS_NET);
        SDOHelper.Write(inv.Header, "ITEMS_TAX", hdr.ITEMS_TAX);
        SDOHelper.Write(inv.Header, "ACCOUNT_REF", hdr.ACCOUNT_REF.Length > 8 ? hdr.ACCOUNT_REF.Substring(0, 8) : hdr.ACCOUNT_REF);
        SDOHelper.Write(inv.Header, "NAME", hdr.NAME.Length > 60 ? hdr.NAME.Substring(0, 60) : hdr.NAME);
        SDOHelper.Write(inv.Header, "ADDRESS_1", hdr.ADDRESS_1.Length > 60 ? hdr.ADDRESS_1.Substring(0, 60) : hdr.ADDRESS_1);
        SDOHelper.Write(inv.Header, "ADDRESS_2", hdr.ADDRESS_2.Length > 60 ? hdr.ADDRESS_2.Substring(0, 60) : hdr.ADDRESS_2);
        SDOHelper.Write(inv.Header, "ADDRESS_3", hdr.ADDRESS_3.Length > 60 ? hdr.ADDRESS_3.Substring(0, 60) : hdr.ADDRESS_3);
        SDOHelper.Write(inv.Header, "ADDRESS_4", hdr.ADDRESS_4.Length > 60 ? hdr.ADDRESS_4.Substring(0, 60) : hdr.ADDRESS_4);
        SDOHelper.Write(inv.Header, "ADDRESS_5", hdr.ADDRESS_5.Length > 60 ? hdr.ADDRESS_5.Substring(0, 60) : hdr.ADDRESS_5);
        SDOHelper.Write(inv.Header, "DEL_ADDRESS_1", hdr.DEL_ADDRESS_1.Length > 60 ? hdr.DEL_ADDRESS_1.Substring(0, 60) : hdr.DEL_ADDRESS_1);
        SDOHelper.Write(inv.Header, "DEL_ADDRESS_2", hdr.DEL_ADDRESS_2.Length > 60 ? hdr.DEL_ADDRESS_2.Substring(0, 60) : hdr.DEL_ADDRESS_2);
        SDOHelper.Write(inv.Header, "DEL_ADDRESS_3", hdr.DEL_ADDRESS_3.Length > 60 ? hdr.DEL_ADDRESS_3.Substring(0, 60) : hdr.DEL_ADDRESS_3);
        SDOHelper.Write(inv.Header, "DEL_ADDRESS_4", hdr.DEL_ADDRESS_4.Length > 60 ? hdr.DEL_ADDRESS_4.Substring(0, 60) : hdr.DEL_ADDRESS_4);
        SDOHelper.Write(inv.Header, "DEL_ADDRESS_5", hdr.DEL_ADDRESS_5.Length > 60 ? hdr.DEL_ADDRESS_5.Substring(0, 60) : hdr.DEL_ADDRESS_5);
        SDOHelper.Write(inv.Header, "CUST_TEL_NUMBER", hdr.CUST_TEL_NUMBER.Length > 30 ? hdr.CUST_TEL_NUMBER.Substring(0, 30) : hdr.CUST_TEL_NUMBER);
        SDOHelper.Write(inv.Header, "CONTACT_NAME", hdr.CONTACT_NAME.Length > 30 ? hdr.CONTACT_NAME.Substring(0, 30) : hdr.CONTACT_NAME);
        SDOHelper.Write(inv.Header, "GLOBAL_TAX_CODE", (int)hdr.GLOBAL_TAX_CODE);
        
        r = inv.Update();

        // The lines are cleared in both the success path and the catch, so a failed post never
        // leaves its lines behind to be sent again with the next invoice.
        items.Clear();
        inv = null;
      }
      catch (Exception)
      {
        MessageBox.Show("The SDOv17 Generated the Following Error: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error);
        items.Clear();
        inv = null;        
      }

      return r;
    }

    public bool PostSalesInvoice(sdoLedgerTypes LedgerType)
    {
      InvoicePost inv = (InvoicePost)workspace.CreateObject("InvoicePost");      
      bool r = false;

      try
      {       
        // A plain enum cast does no range check; it relies on `sdoLedgerTypes` values matching
        // `InvoiceType` values numerically.
        inv.Type = (InvoiceType)LedgerType;
        SDOHelper.Write(inv.Header, "INVOICE_NUMBER", inv.GetNextNumber());

        foreach (InvoiceItem item in items)
        {
          SageDataObject170.InvoiceItem nitem = (SageDataObject170.InvoiceItem)SDOHelper.Add(inv.Items);

          nitem.Text = item.Text.Length > 60 ? item.Text.Substring(0, 60) : item.Text;
          SDOHelper.Write(nitem, "TEXT", item.POST_TEXT.Length > 60 ? item.POST_TEXT.Substring(0, 60) : item.POST_TEXT);
          SDOHelper.Write(nitem, "SERVICE_ITEM_LINES", item.SERVICE_ITEM_LINES);
          SDOHelper.Write(nitem, "QTY_ORDER", 1.0);  
          SDOHelper.Write(nitem, "DESCRIPTION", item.DESCRIPTION.Length > 60 ? item.DESCRIPTION.Substring(0, 60) : item.DESCRIPTION);
          SDOHelper.Write(nitem, "NET_AMOUNT", item.NET_AMOUNT);
          SDOHelper.Write(nitem, "FULL_NET_AMOUNT", item.FULL_NET_AMOUNT);
          SDOHelper.Write(nitem, "TAX_AMOUNT", Math.Round(item.TAX_AMOUNT, 2));
          SDOHelper.Write(nitem, "NOMINAL_CODE", item.NOMINAL_CODE.Length > 8 ? item.NOMINAL_CODE.Substring(0, 8) : item.NOMINAL_CODE);
          SDOHelper.Write(nitem, "TAX_CODE", item.TAX_CODE);
          SDOHelper.Write(nitem, "TAX_RATE", item.TAX_RATE);
          SDOHelper.Write(nitem, "UNIT_PRICE", item.UNIT_PRICE);
          SDOHelper.Write(nitem, "DEPT_NUMBER", item.DEPT_NUMBER);
        }
        
        //Header Stuff
        SDOHelper.Write(inv.Header, "INVOICE_DATE", hdr.INVOICE_DATE);
        
        // Optional header fields that are null or empty are written as "". Name, address and
        // account reference fields further down have no such guard and throw on null.
        if (string.IsNullOrEmpty(hdr.NOTES_1))
          SDOHelper.Write(inv.Header, "NOTES_1", "");
        else
          SDOHelper.Write(inv.Header, "NOTES_1", hdr.NOTES_1.Length > 60 ? hdr.NOTES_1.Substring(0, 60) : hdr.NOTES_1);
        
        if (string.IsNullOrEmpty(hdr.NOTES_2))
          SDOHelper.Write(inv.Header, "NOTES_2", "");
        else
          SDOHelper.Write(inv.Header, "NOTES_2", hdr.NOTES_2.Length > 60 ? hdr.NOTES_2.Substring(0, 60) : hdr.NOTES_2);

        if (string.IsNullOrEmpty(hdr.NOTES_3))
          SDOHelper.Write(inv.Header, "NOTES_3", "");
        else
          SDOHelper.Write(inv.Header, "NOTES_3", hdr.NOTES_3.Length > 60 ? hdr.NOTES_3.Substring(0, 60) : hdr.NOTES_3);
        
        if (string.IsNullOrEmpty(hdr.TAKEN_BY))
          SDOHelper.Write(inv.Header, "TAKEN_BY", "");
        else
          SDOHelper.Write(inv.Header, "TAKEN_BY", hdr.TAKEN_BY.Length > 60 ? hdr.TAKEN_BY.Substring(0, 60) : hdr.TAKEN_BY);
        
        if (string.IsNullOrEmpty(hdr.ORDER_NUMBER))
          SDOHelper.Write(inv.Header, "ORDER_NUMBER", "");
        else
          SDOHelper.Write(inv.Header, "ORDER_NUMBER", hdr.ORDER_NUMBER.Length > 7 ? hdr.ORDER_NUMBER.Substring(0, 7) : hdr.ORDER_NUMBER);

        if (string.IsNullOrEmpty(hdr.CUST_ORDER_NUMBER))
          SDOHelper.Write(inv.Header, "CUST_ORDER_NUMBER", "");
        else
          SDOHelper.Write(inv.Header, "CUST_ORDER_NUMBER", hdr.CUST_ORDER_NUMBER.Length > 30 ? hdr.CUST_ORDER_NUMBER.Substring(0, 30) : hdr.CUST_ORDER_NUMBER);

        if (string.IsNullOrEmpty(hdr.PAYMENT_REF))
          SDOHelper.Write(inv.Header, "PAYMENT_REF", "");
        else
          SDOHelper.Write(inv.Header, "PAYMENT_REF", hdr.PAYMENT_REF.Length > 8 ? hdr.PAYMENT_REF.Substring(0, 8) : hdr.PAYMENT_REF);

        if (string.IsNullOrEmpty(hdr.GLOBAL_NOM_CODE))
          SDOHelper.Write(inv.Header, "GLOBAL_NOM_CODE", "");
        else
          SDOHelper.Write(inv.Header, "GLOBAL_NOM_CODE", hdr.GLOBAL_NOM_CODE.Length > 8 ? hdr.GLOBAL_NOM_CODE.Substring(0, 8) : hdr.GLOBAL_NOM_CODE);

        if (string.IsNullOrEmpty(hdr.GLOBAL_DETAILS))
          SDOHelper.Write(inv.Header, "GLOBAL_DETAILS", "");
        else
          SDOHelper.Write(inv.Header, "GLOBAL_DETAILS", hdr.GLOBAL_DETAILS.Length > 60 ? hdr.GLOBAL_DETAILS.Substring(0, 60) : hdr.GLOBAL_DETAILS);        

        // Unlike the parameterless overload, the type code and the global tax code come from the
        // caller's header as they are.
        SDOHelper.Write(inv.Header, "INVOICE_TYPE_CODE", hdr.INVOICE_TYPE_CODE);
        SDOHelper.Write(inv.Header, "ITEMS_NET", hdr.ITEMS_NET);
        SDOHelper.Write(inv.Header, "ITEMS_TAX", hdr.ITEMS_TAX);
        SDOHelper.Write(inv.Header, "ACCOUNT_REF", hdr.ACCOUNT_REF.Length > 8 ? hdr.ACCOUNT_REF.Substring(0, 8) : hdr.ACCOUNT_REF);
        SDOHelper.Write(inv.Header, "NAME", hdr.NAME.Length >60 ? hdr.NAME.Substring(0, 60) : hdr.NAME);
        SDOHelper.Write(inv.Header, "ADDRESS_1", hdr.ADDRESS_1.Length> 60 ? hdr.ADDRESS_1.Substring(0, 60) : hdr.ADDRESS_1);
        SDOHelper.Write(inv.Header, "ADDRESS_2", hdr.ADDRESS_2.Length > 60 ? hdr.ADDRESS_2.Substring(0, 60) : hdr.ADDRESS_2);
        SDOHelper.Write(inv.Header, "ADDRESS_3", hdr.ADDRESS_3.Length > 60 ? hdr.ADDRESS_3.Substring(0, 60) : hdr.ADDRESS_3);
        SDOHelper.Write(inv.Header, "ADDRESS_4", hdr.ADDRESS_4.Length > 60 ? hdr.ADDRESS_4.Substring(0, 60) : hdr.ADDRESS_4);
        SDOHelper.Write(inv.Header, "ADDRESS_5", hdr.ADDRESS_5.Length > 60 ? hdr.ADDRESS_5.Substring(0, 60) : hdr.ADDRESS_5);
        SDOHelper.Write(inv.Header, "DEL_ADDRESS_1", hdr.DEL_ADDRESS_1.Length > 60 ? hdr.DEL_ADDRESS_1.Substring(0, 60) : hdr.DEL_ADDRESS_1);
        SDOHelper.Write(inv.Header, "DEL_ADDRESS_2", hdr.DEL_ADDRESS_2.Length > 60 ? hdr.DEL_ADDRESS_2.Substring(0, 60) : hdr.DEL_ADDRESS_2);
        SDOHelper.Write(inv.Header, "DEL_ADDRESS_3", hdr.DEL_ADDRESS_3.Length > 60 ? hdr.DEL_ADDRESS_3.Substring(0, 60) : hdr.DEL_ADDRESS_3); 
        SDOHelper.Write(inv.Header, "DEL_ADDRESS_4", hdr.DEL_ADDRESS_4.Length > 60 ? hdr.DEL_ADDRESS_4.Substring(0, 60) : hdr.DEL_ADDRESS_4);
        SDOHelper.Write(inv.Header, "DEL_ADDRESS_5", hdr.DEL_ADDRESS_5.Length > 60 ? hdr.DEL_ADDRESS_5.Substring(0, 60) : hdr.DEL_ADDRESS_5);

        if (string.IsNullOrEmpty(hdr.CUST_TEL_NUMBER))
          SDOHelper.Write(inv.Header, "CUST_TEL_NUMBER", "");
        else
          SDOHelper.Write(inv.Header, "CUST_TEL_NUMBER", hdr.CUST_TEL_NUMBER.Length > 30 ? hdr.CUST_TEL_NUMBER.Substring(0, 30) : hdr.CUST_TEL_NUMBER);

        if (string.IsNullOrEmpty(hdr.CONTACT_NAME))
          SDOHelper.Write(inv.Header, "CONTACT_NAME", "");
        else
          SDOHelper.Write(inv.Header, "CONTACT_NAME", hdr.CONTACT_NAME.Length > 30 ? hdr.CONTACT_NAME.Substring(0, 30) : hdr.CONTACT_NAME);

        SDOHelper.Write(inv.Header, "GLOBAL_TAX_CODE", hdr.GLOBAL_TAX_CODE);
        
        // Any error thrown by `Update` or by a field write is caught below; `r` then stays false.
        r = inv.Update();        
      }
      catch (Exception)
      {
        MessageBox.Show("The SDOv17 Generated the Following Error: " + this.engine.LastError.Text, "SDOv17", MessageBoxButtons.OK, MessageBoxIcon.Error);        
      }

      // Placed after the try/catch, so the shared lines are emptied whether the post succeeded,
      // failed, or threw.
      items.Clear();
      inv = null;      

      return r;
    }
  }
}
