/*
 * Converts the user-rights model held by UserRightsManager (roles, groups, users and the domain
 * filter) to a flat XML-serializable UserRightsSerialized tree and back, either as plain XML or
 * AES-encrypted. On export, Flatten builds the flat tree and DeleteDefaultRoles strips the four
 * built-in roles that InitializeDefaultRoles rebuilds. The encrypted path then writes a temporary
 * file that an external file-manager process, started through RunUserRightsFileManager, copies
 * into place. On import, the XML is read, FillWithDefaultRoles appends the built-in roles again,
 * and ReconstructFromFlattenedRights rebuilds the object graph in dependency order. The paths,
 * keys and default-role list are static, so every instance and the static import methods share
 * them.
 */
namespace TISIS.UserRights.Data
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using System.Security.Cryptography;
  using System.Text;
  using TISIS.UserRights.Data.Groups;
  using TISIS.UserRights.Data.Users;
  using TISIS.UserRights.Data.Right;
  using TISIS.UserRights.Data.Roles;
  using TISIS.UserRights.Serialization;
  using TISIS.UserRights.Serialization.Groups;
  using TISIS.UserRights.Serialization.Roles;
  using TISIS.UserRights.Serialization.Users;
  using System.Xml.Serialization;
  using System.Security;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Runtime.ExceptionServices;

  /// <summary>
  /// Serialize and Deserialize a number of important data members to XML for backup purposes.
  /// </summary>
  internal partial class UserRightsSerializer
  {
    /// <summary>
    /// Path of the launcher executable named by the PSEXEC resource; set by the constructor and
    /// read by RunUserRightsFileManager, so that method depends on an instance having been created
    /// first.
    /// </summary>
    private static string s_PsExecPath;
    /// <summary>
    /// Path of the file-manager executable that performs the -DELETE and -COPY operations; like the
    /// launcher path, it is set only by the constructor.
    /// </summary>
    private static string s_UserRightsFileManagerPath;

    internal UserRightsSerializer()
    {
      // Both paths point into the SaveSecureUserRights folder beside the entry assembly, e.g. <app
      // dir>\SaveSecureUserRights\<resource file name>; because the fields are static, each new
      // instance overwrites them with the same values.
      s_PsExecPath = Path.Combine(Path.Combine(
        Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "SaveSecureUserRights"),
        Properties.Resources.PSEXEC);

      s_UserRightsFileManagerPath = Path.Combine(Path.Combine(
        Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "SaveSecureUserRights"),
        Properties.Resources.USERRIGHTS_FILE_MANAGER);
      // Keys are filled here so instance methods such as ExportUserRightsEncrypted find Key and IV
      // populated.
      InitKeys();
    }

    /// <summary>
    /// Default roles that are created at initialization.
    /// </summary>
    static List<RoleSerialized> s_defaultRoles = new List<RoleSerialized>();

    /// <summary>
    /// Encryption keys.
    /// </summary>
    private static SecureString Key { get; set; }
    /// <summary>
    /// Key and IV are held as SecureString and turned into 16-byte arrays only when an AES object
    /// needs them, by PadKey and ByteIV.
    /// </summary>
    private static SecureString IV { get; set; }

    /// <summary>
    /// Initializes the default roles.
    /// </summary>
    static void InitializeDefaultRoles()
    {
      // Clearing first keeps the list at exactly four roles however many times import or export
      // call this method.
      s_defaultRoles.Clear();

      //PELDANIX_ADMINISTRATOR
      var peldanixAdmin = new RoleSerialized();
      // Role IDs are fixed so DeleteDefaultRoles can recognise these roles by roleID in any
      // flattened tree; each role lists every UserRightsEnum value once.
      peldanixAdmin.roleID = new Guid(
        @"8aecd3ef1276a94c845a456e2f4f7019");
      peldanixAdmin.name = @"PELDANIX_ADMINISTRATOR";
      peldanixAdmin.isPELDANIXRole = true;

      // The administrator role is built with Deny for every right.
      foreach (UserRightsEnum rightID in Enum.GetValues(typeof(UserRightsEnum)))
      {
        List<RightSerialize> lstRights = peldanixAdmin.rights;
        RightSerialize r = new RightSerialize();
        r.rightID = rightID;
        r.rightStatus = RightStatusEnum.Deny;
        lstRights.Add(r);
      }
      s_defaultRoles.Add(peldanixAdmin);

      //BIBLIOGRAPHIC_OPERATOR
      var bibliographicOperator = new RoleSerialized();
      bibliographicOperator.roleID = new Guid(
        @"9aecd3ef1276a94c845a456e2f4f7019");
      bibliographicOperator.name = @"BIBLIOGRAPHIC_OPERATOR";
      bibliographicOperator.isPELDANIXRole = true;

      foreach (UserRightsEnum rightID in Enum.GetValues(typeof(UserRightsEnum)))
      {
        // Only CaptureRecords is allowed; e.g. with an enum of five values the role ends with one
        // Allow and four Deny entries.
        if (rightID == UserRightsEnum.CaptureRecords)
        {
          List<RightSerialize> lstRights = bibliographicOperator.rights;
          RightSerialize r = new RightSerialize();
          r.rightID = rightID;
          r.rightStatus = RightStatusEnum.Allow;
          lstRights.Add(r);
        }
        else
        {
          List<RightSerialize> lstRights = bibliographicOperator.rights;
          RightSerialize r = new RightSerialize();
          r.rightID = rightID;
          r.rightStatus = RightStatusEnum.Deny;
          lstRights.Add(r);
        }
      }
      s_defaultRoles.Add(bibliographicOperator);

      //CIRCULATION_OPERATOR
      var circulationOps = new RoleSerialized();
      circulationOps.roleID = new Guid(
        @"2aecd3ef1276a94c845a456e2f4f7019");
      circulationOps.name = @"CIRCULATION_OPERATOR";
      circulationOps.isPELDANIXRole = true;

      foreach (UserRightsEnum rightID in Enum.GetValues(typeof(UserRightsEnum)))
      {
        // Both circulation rights are allowed and every other right is denied.
        if (rightID == UserRightsEnum.CirculationOperator
          || rightID == UserRightsEnum.CirculationAdministrator)
        {
          List<RightSerialize> lstRights = circulationOps.rights;
          RightSerialize r = new RightSerialize();
          r.rightID = rightID;
          r.rightStatus = RightStatusEnum.Allow;
          lstRights.Add(r);
        }
        else
        {
          List<RightSerialize> lstRights = circulationOps.rights;
          RightSerialize r = new RightSerialize();
          r.rightID = rightID;
          r.rightStatus = RightStatusEnum.Deny;
          lstRights.Add(r);
        }
      }
      s_defaultRoles.Add(circulationOps);

      //SEE_OWN_HISTORY_RECORDS
      var seeOwnHistoryRecords = new RoleSerialized();
      seeOwnHistoryRecords.roleID = new Guid(
        @"3aecd3ef1276a94c845a456e2f4f7019");
      seeOwnHistoryRecords.name = @"SEE_OWN_HISTORY_RECORDS";
      seeOwnHistoryRecords.isPELDANIXRole = true;

      // Like the administrator role, this role denies every right.
      foreach (UserRightsEnum rightID in Enum.GetValues(typeof(UserRightsEnum)))
      {
        List<RightSerialize> lstRights = seeOwnHistoryRecords.rights;
        RightSerialize r = new RightSerialize();
        r.rightID = rightID;
        r.rightStatus = RightStatusEnum.Deny;
        lstRights.Add(r);
      }
      s_defaultRoles.Add(seeOwnHistoryRecords);
    }

    static void InitKeys()
    {
      // The SecureStrings are created once, then cleared and refilled on each call, so repeated
      // calls never append characters onto an existing key.
      if (Key == null)
      {
        Key = new SecureString();
        IV = new SecureString();
      }
      Key.Clear();
      IV.Clear();

      Key.AppendChar('C');
      Key.AppendChar('H');
      Key.AppendChar('A');
      Key.AppendChar('N');
      Key.AppendChar('G');
      Key.AppendChar('E');
      Key.AppendChar('_');
      Key.AppendChar('M');
      Key.AppendChar('E');

      IV.AppendChar('C');
      IV.AppendChar('H');
      IV.AppendChar('A');
      IV.AppendChar('N');
      IV.AppendChar('G');
      IV.AppendChar('E');
      IV.AppendChar('_');
      IV.AppendChar('I');
      IV.AppendChar('V');
    }

    public void ExportUserRightsEncrypted(UserRightsManager _UserRights)
    {
      // Rebuilds the default-role list that DeleteDefaultRoles relies on below.
      InitializeDefaultRoles();

      List<Role> deletedDefaultRoles = new List<Role>();

      // Roles whose ForceDefaultAdminRole right is Allow are collected and passed on as the admin
      // roles used to find administrator users.
      foreach (var role in _UserRights.GetListOfRoles())
      {
        if (role.Rights[UserRightsEnum.ForceDefaultAdminRole] != RightStatusEnum.Allow)
          continue;
        deletedDefaultRoles.Add(role);
      }

      var admins = UserRightsSerializer.DetermineAdminUsers(_UserRights, deletedDefaultRoles);

      // With no admin user the export is refused with NoAdminUserException, so no file lacking an
      // administrator is written.
      if (admins.Count > 0)
      {
        UserRightsSerialized userRightsSerialized = this.Flatten(_UserRights);
        // Built-in roles are removed from the flat tree; ImportUserRightsEncrypted adds the
        // current built-in definitions back.
        DeleteDefaultRoles(userRightsSerialized);
        string tempPath = Path.Combine(
          UserRightsManager.TEMPUSERRIGHTS_PATH,
          @"OUT.tmp");
        string normalPath = Path.Combine(UserRightsManager.USERRIGHTS_PATH,
          @"OUT.tmp");
        bool runAsAdmin = false;
        // A leftover temporary file is removed through the external file manager; any non-zero
        // exit code sets runAsAdmin, which skips writing and ends in
        // UserRightsUsersCanNotBeAdminException.
        if (File.Exists(tempPath))
        {
          try
          {
            runAsAdmin = false;
            runAsAdmin = UserRightsSerializer.RunUserRightsFileManager(
            @"-DELETE" + @" " + @"""" + tempPath + @"""") != 0;
          }
          catch (Win32Exception winEx)
          {
            // A failure to start the process is handed to RoutedException.Throw rather than
            // ignored.
            RoutedException.Throw(winEx);
          }
        }

        if (!runAsAdmin)
        {
          // FileMode.Create truncates any existing temporary file, and FileShare.None keeps other
          // handles off it while it is written.
          using (FileStream outStream = new FileStream(tempPath, FileMode.Create, FileAccess.Write, FileShare.None))
          {
            using (var aes = new AesCryptoServiceProvider())
            {
              // PadKey and ByteIV yield 16 bytes each, which gives AES-128; mode and padding stay
              // at the provider defaults, CBC and PKCS7, which the import sets explicitly.
              aes.Key = PadKey();
              aes.IV = ByteIV();

              // Disposing the CryptoStream flushes the final padded block, so the file is complete
              // only after this using block ends and before the file manager is run.
              using (var cryptoStream = new CryptoStream(outStream,
                          aes.CreateEncryptor(),
                          CryptoStreamMode.Write))
              {
                new XmlSerializer(typeof(UserRightsSerialized)).Serialize(cryptoStream, userRightsSerialized);
              }
            }
          }

          List<string> notCurrentUsers = new List<string>();
          // Only Windows local and domain users contribute a SID; other user types, such as
          // PELDANIXUser members of admin groups, add nothing. For example, one local admin plus
          // one PELDANIXUser give a list with one SID.
          foreach (var user in admins)
          {
            if (user is WindowsLocalUser)
            {
              notCurrentUsers.Add(
                UserSIDExtensions.ToSIDString(
                ((WindowsLocalUser)user).GetSID()));
            }
            if (user is WindowsDomainUser)
            {
              notCurrentUsers.Add(
                UserSIDExtensions.ToSIDString(
                ((WindowsDomainUser)user).SID));
            }
          }

          int result = -1000;
          // The command takes the form -COPY <rights folder> "<temp file>", followed by -NOT_USERS
          // "<sid1>,<sid2>" when SIDs were collected.
          string arguments = @"-COPY" + @" " +
            UserRightsManager.USERRIGHTS_PATH + @" " +
            @"""" + tempPath + @"""";

          if (notCurrentUsers.Count > 0)
          {
            arguments += @" -NOT_USERS " + @"""" + string.Join(",", notCurrentUsers) + @"""";
          }

          result = UserRightsSerializer.RunUserRightsFileManager(arguments);

          // Exit codes 1, 2 and 3 map to specific failures and 0 to
          // TemporaryUserRightsFileCreationFailedException; any other value ends the export
          // normally.
          switch (result)
          {
            case 1:
              throw new UserRightsFileCopyFailedException();
            case 2:
              throw new AdminUserNotDeterminedException();
            case 3:
              throw new UserRightsBackupFileCorruptException();
            case 0:
              throw new TemporaryUserRightsFileCreationFailedException();
            default:
              return;
          }
        }

        // Reached only when runAsAdmin is set, since every branch of the switch above either
        // throws or returns.
        throw new UserRightsUsersCanNotBeAdminException(string.Format(Resources.UserRights_Denial.ERROR_USER_RIGHTS_USERS_CANNOT_BE_ADMIN, false));
      }
      else
      {
        throw new NoAdminUserException("");
      }
    }

    public bool DeleteCurrentRights()
    {
      var filePath = Path.Combine(UserRightsManager.USERRIGHTS_PATH, @"OUT.tmp");
      // Asks the file manager to delete the rights file in the main rights folder and reports true
      // only when the exit code is 2.
      return UserRightsSerializer.RunUserRightsFileManager(
        @"-DELETE" + @" " + @"""" + filePath + @"""") == 2;
    }

    /// <summary>
    /// Run Userrights process.
    /// </summary>
    private static int RunUserRightsFileManager(string _Arguments, int _WaitTimeout = 5000)
    {
      Process process = new Process();

      ProcessStartInfo startInfo = new ProcessStartInfo
      {
        WindowStyle = ProcessWindowStyle.Hidden,
        FileName = "cmd.exe",
        Arguments =
            @"/C " + @"""""" + s_PsExecPath + @"""" + @" " + @"-i" + @" -accepteula -s -d " +
            @"""" + s_UserRightsFileManagerPath + @"""" + @" " + _Arguments + @"""",
        CreateNoWindow =true,
      UseShellExecute = true
      };

      process.StartInfo = startInfo;

      bool start = process.Start();

      // Waits at most _WaitTimeout milliseconds (5000 by default); if the process has not exited
      // by then, e_RightManagerReturnCode.ERROR is returned instead of an exit code, and the
      // process is left running.
      if (process.WaitForExit(_WaitTimeout))
      {
        return process.ExitCode;
      }

      return (int)e_RightManagerReturnCode.ERROR;
    }

    private static List<TISIS.UserRights.Data.Users.User> DetermineAdminUsers(UserRightsManager _UserRights,
      List<Role> adminRoles)
    {
      List<TISIS.UserRights.Data.Users.User> adminUsers = new List<Users.User>();

      //Determine which groups are peldanix admins and removes it from the other groups / users.
      List<Group> adminGroups = new List<Group>();
      List<Group> nonAdminGroups = new List<Group>();

      // Fills adminUsers, adminGroups and nonAdminGroups in one pass over the groups, then hands
      // all three, with the admin roles, to the five-argument overload that returns the final
      // list.
      UserRightsSerializer.DetermineAdminAndNonAdminGroups(
        _UserRights, adminUsers, adminGroups, nonAdminGroups);

      return UserRightsSerializer.DetermineAdminUsers(
        _UserRights, adminRoles, adminUsers, nonAdminGroups, adminGroups);
    }

    private static void DetermineAdminAndNonAdminGroups(UserRightsManager _UserRights, List<TISIS.UserRights.Data.Users.User> adminUsers, List<Group> adminGroups, List<Group> nonAdminGroups)
    {
      foreach (var group in _UserRights.GetListOfGroups())
      {
        // Only PELDANIXGroup instances are classified; other group types are passed over.
        var peldanixGroup = group as PELDANIXGroup;
        if (peldanixGroup != null)
        {
          #region Admin Groups
          // The rights owners checked are the group's direct members plus its member groups,
          // looked up among all groups of the manager.
          var rightsOwners = peldanixGroup.Members;
          var groups = peldanixGroup.GetMemberGroups(_UserRights.GetListOfGroups());
          var allRightsOwners = new List<RightsOwner>();
          allRightsOwners.AddRange(rightsOwners.ToList());
          allRightsOwners.AddRange(groups.ToList());

          // status starts Unknown and becomes Deny as soon as any role of any checked owner denies
          // ForceDefaultAdminRole; once Deny it stays Deny.
          RightStatusEnum status = RightStatusEnum.Unknown;
          foreach (var ro in allRightsOwners)
          {
            HashSet<Role> roles = ro.Roles;
            foreach (var r in roles)
            {
              if (status == RightStatusEnum.Allow || status == RightStatusEnum.Unknown)
              {
                if (r.Rights[UserRightsEnum.ForceDefaultAdminRole] == RightStatusEnum.Deny)
                {
                  status = RightStatusEnum.Deny;
                }
              }
            }
          }
          if (status != RightStatusEnum.Allow)
          {
            // A group is effective when it has at least one role and none of its roles denies
            // DenyEffective; e.g. roles A (DenyEffective Allow) and B (DenyEffective Deny) make it
            // not effective, and a group without roles never is.
            var effective = false;
            if (peldanixGroup.Roles.Count > 0)
            {
              effective = true;
              foreach (var r in peldanixGroup.Roles)
              {
                if (r.Rights[UserRightsEnum.DenyEffective] == RightStatusEnum.Deny & effective)
                {
                  effective = false;
                }
              }
            }
            if (effective)
            {
              // Only PELDANIXUser members of an effective group count as admin users here.
              adminUsers.AddRange(peldanixGroup.Members.OfType<PELDANIXUser>());
              adminGroups.Add(peldanixGroup);
            }
            else if (peldanixGroup.Roles.Count > 0)
            {
              // Non-effective groups are recorded only when they have roles, so groups with no
              // roles end up in neither list.
              nonAdminGroups.Add(peldanixGroup);
            }
          }
          #endregion Admin Groups
        }
      }
    }


    /// <summary>
    /// Serialize the user rights obj tree to an XML file on the disk.
    /// </summary>
    /// <param name="path">The path where the XML will be serialized.</param>
    /// <param name="_UserRights">User Rights manager.</param>
    public void ExportUserRights(string path, UserRightsManager _UserRights)
    {
      // Same flattening and built-in-role removal as the encrypted export, but written as plain
      // XML straight to the given path, with no admin check and no file manager.
      InitializeDefaultRoles();

      UserRightsSerialized userRightsFlattened = this.Flatten(_UserRights);
      DeleteDefaultRoles(userRightsFlattened);

      try
      {
        // FileMode.Create overwrites an existing file at the path.
        using (FileStream outStream = new FileStream(path, FileMode.Create))
        {
          new XmlSerializer(typeof(UserRightsSerialized)).Serialize(outStream, userRightsFlattened);
        }
      }
      catch (Exception ex)
      {
        // ExceptionDispatchInfo rethrows the original exception with its stack trace intact.
        ExceptionDispatchInfo.Capture(ex).Throw();
      }
    }

    /// <summary>
    /// Deletes the default roles from the serialized roles list.
    /// </summary>
    /// <param name="userRightsFlattened">Flattened user right serialize
    /// object.</param>
    private void DeleteDefaultRoles(
      UserRightsSerialized userRightsFlattened)
    {
      // Matching is by roleID only, so a stored role with a default role's ID is removed even if
      // its name or rights differ.
      foreach (var defaultRole in s_defaultRoles)
      {
        userRightsFlattened.rolesSerialized
          .RemoveAll(p => p.roleID == defaultRole.roleID);
      }
    }

    private static Byte[] ByteIV()
    {
      // The plain text is right-padded with '0' to 16 characters and ASCII-encoded, so a
      // 9-character value becomes its 9 bytes plus seven '0' bytes; longer text is cut to its
      // first 16 bytes, so the result always has 16 bytes, the AES block size.
      byte[] hash = Encoding.ASCII.GetBytes(
        IV.GetPlainText().PadRight(16, '0'));
      if (hash.Length > 16)
      {
        var final = new byte[16];
        Array.Copy(hash, 0, final, 0, 16);
        hash = final;
      }
      return hash;
    }

    private static Byte[] PadKey()
    {
      // Same derivation as ByteIV: pad with '0' to 16 characters, ASCII-encode and truncate to 16
      // bytes, giving a 128-bit AES key.
      byte[] hash = Encoding.ASCII.GetBytes(
        Key.GetPlainText().PadRight(16, '0'));
      if (hash.Length > 16)
      {
        var final = new byte[16];
        Array.Copy(hash, 0, final, 0, 16);
        hash = final;
      }
      return hash;
    }

    public static UserRightsManager ImportUserRightsEncrypted(string path)
    {
      // Being static, it rebuilds the default roles and keys itself instead of relying on the
      // constructor.
      InitializeDefaultRoles();
      InitKeys();
      UserRightsSerialized result = null;
      try
      {
        // FileShare.None keeps the file locked against other handles during decryption.
        using (FileStream inStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
        {
          using (var aes = new AesCryptoServiceProvider())
          {
            // The explicit 128-bit key and block size, CBC and PKCS7 match the settings the
            // encrypted export uses through provider defaults.
            aes.KeySize = 128;
            aes.BlockSize = 128;
            aes.Key = PadKey();
            aes.IV = ByteIV();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;

            using (var cryptoStream = new CryptoStream(inStream,
                        aes.CreateDecryptor(),
                        CryptoStreamMode.Read))
            {
              result = (UserRightsSerialized)new XmlSerializer(typeof(UserRightsSerialized)).Deserialize(cryptoStream);
            }
          }
        }
      }
      catch (Exception ex)
      {
        ExceptionDispatchInfo.Capture(ex).Throw();
      }

      // When deserialization returns null, no manager is built and null is returned.
      if (result != null)
      {
        FillWithDefaultRoles(result);
        return UserRightsSerializer.ReconstructFromFlattenedRights(result);
      }

      return null;
    }

    /// <summary>
    /// Import userRights from the specified file path.
    /// </summary>
    /// <param name="path">Absolute path to the file.</param>
    /// <returns>Returns the imported user rights, or null.</returns>
    public static UserRightsManager ImportUserRights(string path)
    {
      // Plain-XML counterpart of ImportUserRightsEncrypted, with the same default-role handling
      // and the same null result.
      InitializeDefaultRoles();
      InitKeys();
      UserRightsSerialized result = null;
      try
      {
        using (FileStream inStream = new FileStream(path, FileMode.Open))
        {
          result = (UserRightsSerialized)new XmlSerializer(typeof(UserRightsSerialized)).Deserialize(inStream);
        }
      }
      catch (Exception ex)
      {
        ExceptionDispatchInfo.Capture(ex).Throw();
      }

      if (result != null)
      {
        FillWithDefaultRoles(result);
        return UserRightsSerializer.ReconstructFromFlattenedRights(result);
      }

      return null;
    }

    /// <summary>
    /// Reconstructs an user right object from a flat object.
    /// </summary>
    /// <param name="userRightsSerialized">Flat object.</param>
    /// <returns>Returns an user right object.</returns>
    private static UserRightsManager ReconstructFromFlattenedRights(
      UserRightsSerialized userRightsSerialized)
    {
      // Rebuilds in dependency order: domain, roles, users, groups, then group membership, then
      // role grants, since each linking step looks objects up by ID among those already added.
      UserRightsManager _UserRights = new UserRightsManager();

      _UserRights.Init(userRightsSerialized.domain);

      foreach (RoleSerialized rs in userRightsSerialized.rolesSerialized)
      {
        _UserRights.GetListOfRoles().Add(rs.CreateTheRole());
      }

      foreach (UserSerialized us in userRightsSerialized.usersSerialized)
      {
        _UserRights.AddUser(us.CreateTheUser());
      }
      foreach (GroupSerialized gs in userRightsSerialized.groupsSerialized)
      {
        _UserRights.AddGroup(gs.CreateTheGroup());
      }

      foreach (GroupSerialized gs in userRightsSerialized.groupsSerialized)
      {
        Guid parentID = gs.ID;

        foreach (Child child in gs.children)
        {
          // A child ID is looked up among groups first and only then among users, so both nested
          // groups and users can be members.
          RightsOwner childItem =
            _UserRights.GetListOfGroups()
            .FirstOrDefault(
                m => m.ID == child.ID);

          if (childItem == null)
          {
            childItem = _UserRights.GetListOfUsers()
            .FirstOrDefault(
                m => m.ID == child.ID);

          }

          Group parentGroup =
            _UserRights.GetListOfGroups()
            .FirstOrDefault(
                m => m.ID == parentID);

          // Children of a group that is not in the manager are skipped.
          if (parentGroup == null)
            continue;

          parentGroup.AddMember(childItem);
        }
      }

      foreach (GroupSerialized gs in userRightsSerialized.groupsSerialized)
      {
        // Role references whose ID matches no role are dropped, so a file naming an unknown role
        // still imports.
        foreach (RoleSimplified roleEmbedded in gs.roles)
        {
          var role = _UserRights.GetListOfRoles()
            .FirstOrDefault(m =>
              m.RoleID == roleEmbedded.roleID);

          if (role != null)
          {
            Group group =
            _UserRights.GetListOfGroups()
            .FirstOrDefault(m =>
              m.ID == gs.ID);

            if (group == null)
              continue;

            group.GrantRole(role);
          }
        }
      }

      foreach (UserSerialized us in userRightsSerialized.usersSerialized)
      {
        // Same role granting for users, matched by user ID.
        foreach (RoleSimplified roleEmbedded in us.roles)
        {
          var role = _UserRights.GetListOfRoles()
            .FirstOrDefault(m =>
              m.RoleID == roleEmbedded.roleID);

          if (role != null)
          {
            TISIS.UserRights.Data.Users.User user =
              _UserRights.GetListOfUsers()
              .FirstOrDefault(m =>
                m.ID == us.ID);

            if (user == null)
              continue;

            user.GrantRole(role);
          }
        }
      }

      return _UserRights;
    }

    /// <summary>
    /// Flattens the the given user right structure to an XML serializable
    /// structure.
    /// </summary>
    /// <returns>Returns an XML serializable structure.</returns>
    public UserRightsSerialized Flatten(UserRightsManager _UserRights)
    {
      // Roles, groups and users are flattened separately, with the domain filter stored alongside;
      // membership and role links travel inside each serialized group and user.
      UserRightsSerialized userFlat = new UserRightsSerialized();

      List<RoleSerialized> rolesSerialized = FlattenRoles(
        _UserRights.GetListOfRoles());

      List<GroupSerialized> groupsSerialized = FlattenGroups(
        _UserRights.GetListOfGroups());

      List<UserSerialized> usersSerialized = new List<UserSerialized>();

      userFlat.domain = _UserRights.GetDomainFilter();
      foreach (TISIS.UserRights.Data.Users.User user
        in _UserRights.GetListOfUsers())
      {
        usersSerialized.Add(
          user.CreateSerializedUserFromThis());
      }

      userFlat.groupsSerialized = groupsSerialized;
      userFlat.usersSerialized = usersSerialized;
      userFlat.rolesSerialized = rolesSerialized;

      return userFlat;
    }

    /// <summary>
    /// Flattens groups.
    /// </summary>
    /// <param name="_Groups">Groups to be flattened.</param>
    /// <returns>Returns a collection of flat groups.</returns>
    private List<GroupSerialized> FlattenGroups(IList<Group> _Groups)
    {
      List<GroupSerialized> groups = new List<GroupSerialized>();
      foreach (TISIS.UserRights.Data.Groups.Group group
        in _Groups)
      {
        // Each group serializes itself through CreateSerializedGroupFromThis, in the order of the
        // manager's list.
        GroupSerialized groupSerialized =
          group.CreateSerializedGroupFromThis();
        groups.Add(groupSerialized);
      }
      return groups;
    }

    /// <summary>
    /// Flattens out the roles object with its rights structure.
    /// </summary>
    /// <returns>Returns a Roles Serialized object.</returns>
    private List<RoleSerialized> FlattenRoles(IList<Role> _Roles)
    {
      List<RoleSerialized> rolesSerialized = new List<RoleSerialized>();
      foreach (TISIS.UserRights.Data.Roles.Role r in _Roles)
      {
        RoleSerialized rs = new RoleSerialized();

        rs.roleID = r.RoleID;
        rs.name = r.Name;
        rs.isPELDANIXRole = r.IsPELDANIXRole;

        RoleSerialized rolesToSave = rs;
        // Every entry of the role's Rights dictionary becomes one RightSerialize with the same
        // right ID and status, so the stored rights mirror the role exactly.
        foreach (var kp in r.Rights)
        {
          var rightsToSave = rolesToSave.rights;

          RightSerialize rightToSave = 
            new RightSerialize();

          rightToSave.rightID = kp.Key;

          rightToSave.rightStatus = kp.Value;

          rightsToSave.Add(rightToSave);
        }
        rolesSerialized.Add(rs);
      }
      return rolesSerialized;
    }

    /// <summary>
    /// Adds the default roles to the serialized roles list.
    /// </summary>
    private static void FillWithDefaultRoles(
      UserRightsSerialized _UserRightsSerialized)
    {
      // Appends the shared RoleSerialized objects from s_defaultRoles by reference after the
      // stored roles; export strips them, so for files it wrote each default ID appears once.
      foreach (var defaultRole in s_defaultRoles)
      {
        _UserRightsSerialized.rolesSerialized.Add(defaultRole);
      }
    }
  }
}
