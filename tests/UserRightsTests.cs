// Draft tests for 044_PELDANIX (TISIS.UserRights): the rights rules of UserRightsManager.
using System;
using System.Linq;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Groups;
using TISIS.UserRights.Data.Right;
using TISIS.UserRights.Data.Roles;
using TISIS.UserRights.Data.Users;
using Xunit;

namespace TISIS.Tests
{
    // One class: UserRightsManager is a single instance.
    public class UserRightsTests
    {
        private static readonly UserRightsManager Manager = UserRightsManager.InstanceOf();

        private static Role NewRole(RightStatusEnum _Status, params UserRightsEnum[] _Rights)
        {
            var lRole = new Role { GUID = Guid.NewGuid(), Name = Guid.NewGuid().ToString() };
            foreach (UserRightsEnum lRight in Enum.GetValues(typeof(UserRightsEnum)))
            {
                lRole.SetRight(lRight, RightStatusEnum.InheritRight);
            }
            foreach (UserRightsEnum lRight in _Rights)
            {
                lRole.SetRight(lRight, _Status);
            }
            Manager.AddRole(lRole);
            return lRole;
        }

        private static PELDANIXUser NewUser(params Role[] _Roles)
        {
            var lUser = new PELDANIXUser { GUID = Guid.NewGuid(), Name = Guid.NewGuid().ToString() };
            foreach (Role lRole in _Roles)
            {
                lUser.AddRole(lRole);
            }
            Manager.AddUser(lUser);
            return lUser;
        }

        [Fact]
        public void LoadConfiguration_WithoutDefinitionFile_GivesAdministratorToTheDefaultUser()
        {
            Manager.LoadConfiguration();

            Role lAdmin = Manager.GetRoles.Single(r => r.Name == UserRightsManager.USERRIGHTS_ADMIN);
            User lDefault = Manager.GetUsers.Single(u => u.GUID == new Guid(UserRightsManager.USERRIGHTS_PELDANIX));

            Assert.False(Manager.AreUserRightsActive);
            Assert.Contains(lAdmin, lDefault.Roles);
            Assert.All(lAdmin.Rights.Values, s => Assert.Equal(RightStatusEnum.Allowed, s));
        }

        [Fact]
        public void LoggedInUser_GetsRightsOfItsRoles_DeniedWinsOverInherited()
        {
            Role lDenyTransfer = NewRole(RightStatusEnum.Denied, UserRightsEnum.TransferProgramToMachine);
            Role lInheritAll = NewRole(RightStatusEnum.InheritRight);
            PELDANIXUser lUser = NewUser(lInheritAll, lDenyTransfer);

            Manager.Login(UserRightsManager.LoginMethod.Peldanix, lUser);

            Assert.False(Manager.IsRightAllowed(UserRightsEnum.TransferProgramToMachine));
            Assert.True(Manager.IsRightAllowed(UserRightsEnum.EditToolOrWearOffset));
            Assert.Same(lUser, Manager.CurrentUser);
        }

        [Fact]
        public void RoleOfAGroup_AppliesToItsMembers()
        {
            Role lDenyMonitoring = NewRole(RightStatusEnum.Denied, UserRightsEnum.UseMonitoring);
            PELDANIXUser lMember = NewUser();
            PELDANIXUser lOther = NewUser();
            var lGroup = new PELDANIXGroup { GUID = Guid.NewGuid(), Name = Guid.NewGuid().ToString() };
            lGroup.AddRole(lDenyMonitoring);
            lGroup.AddChild(lMember);
            Manager.AddGroup(lGroup);

            Manager.Login(UserRightsManager.LoginMethod.Peldanix, lMember);
            bool lMemberAllowed = Manager.IsRightAllowed(UserRightsEnum.UseMonitoring);
            Manager.Login(UserRightsManager.LoginMethod.Peldanix, lOther);

            Assert.False(lMemberAllowed);
            Assert.True(Manager.IsRightAllowed(UserRightsEnum.UseMonitoring));
        }

        [Fact]
        public void LimitedRights_DenyEveryRight()
        {
            Manager.SetLimitedRights();

            Assert.All(Enum.GetValues(typeof(UserRightsEnum)).Cast<UserRightsEnum>(), r => Assert.False(Manager.IsRightAllowed(r)));
        }

        [Fact]
        public void AddUser_SameProductUserName_IsRefused()
        {
            PELDANIXUser lFirst = NewUser();
            var lSecond = new PELDANIXUser { GUID = Guid.NewGuid(), Name = lFirst.Name.ToUpperInvariant() };

            Assert.Throws<InvalidUsernameException>(() => Manager.AddUser(lSecond));
        }

        [Fact]
        public void DeleteRole_RemovesItFromUsersAndGroups()
        {
            Role lRole = NewRole(RightStatusEnum.Denied, UserRightsEnum.ManageUserRights);
            PELDANIXUser lUser = NewUser(lRole);
            var lGroup = new PELDANIXGroup { GUID = Guid.NewGuid(), Name = Guid.NewGuid().ToString() };
            lGroup.AddRole(lRole);
            Manager.AddGroup(lGroup);

            Manager.DeleteRole(lRole.GUID);

            Assert.DoesNotContain(lRole, Manager.GetRoles);
            Assert.DoesNotContain(lRole, Manager.GetUserRoles(lUser.GUID));
            Assert.DoesNotContain(lRole, lGroup.Roles);
        }

        [Fact]
        public void Group_CannotHoldOneOfItsParents()
        {
            var lParent = new PELDANIXGroup { Name = "parent" };
            var lChild = new PELDANIXGroup { Name = "child" };
            lParent.AddChild(lChild);

            Assert.Throws<InvalidOperationException>(() => lChild.AddChild(lParent));
        }
    }
}
