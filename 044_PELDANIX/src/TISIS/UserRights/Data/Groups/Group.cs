using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using TISIS.UserRights.Data.Roles;
using TISIS.UserRights.Serialization;
using TISIS.UserRights.Serialization.Groups;
using TISIS.UserRights.Serialization.Roles;

namespace TISIS.UserRights.Data.Groups
{
    /// <summary>
    /// Define a un grupo.
    /// </summary>
    public partial class Group : RightsOwner
    {
        /// <summary>
        /// Crea una nueva instancia del grupo.
        /// </summary>
        public Group()
        {
            Children = new ObservableCollection<RightsOwner>();
            SetOfRoles = new HashSet<Role>(new RoleComparer());
        }

        /// <summary>
        /// Hijos que pertenecen a este grupo.
        /// </summary>
        protected ObservableCollection<RightsOwner> Children { get; set; }

        /// <summary>
        /// Obtiene una imagen que representa al grupo.
        /// </summary>
        public virtual BitmapImage Image
        {
            get
            {
                // Each read creates a new BitmapImage, so callers should not expect the same
                // instance twice.
                return new BitmapImage(new Uri(RightsOwners.ImageNbGroup));

            }
        }

        /// <summary>
        /// Crea una nueva instancia <see cref="GroupSerialized"/> lista
        /// para serializar.
        /// </summary>
        /// <returns></returns>
        public virtual GroupSerialized NewInstanceSerialized()
        {
            GroupSerialized ret = new GroupSerialized();
            ret.Name = Name;
            ret.FullName = FullName;
            ret.RoleNames = SimplifyRoles();
            ret.Children = SimplifyChildren();
            return ret;
        }

        /// <summary>
        /// Obtiene la lista de hijos simplificada.
        /// </summary>
        /// <returns></returns>
        protected List<Child> SimplifyChildren()
        {
            List<Child> ret = new List<Child>();

            foreach (RightsOwner child in Children)
            {
                if (child != null)
                {
                    // Only the child's name is kept, so a child is resolved by name when reading
                    // and two children with the same name become indistinguishable.
                    var childSer = new Child(child.Name);
                    ret.Add(childSer);
                }
            }

            return ret;
        }

        /// <summary>
        /// Obtiene la lista de roles simplificada.
        /// </summary>
        /// <returns></returns>
        protected List<RoleSimplified> SimplifyRoles()
        {
            List<RoleSimplified> ret = new List<RoleSimplified>();

            foreach (Role role in this.SetOfRoles)
            {
                // Roles are reduced to their names; the order follows the HashSet's enumeration,
                // which is not guaranteed to be stable.
                RoleSimplified roleSer = new RoleSimplified(role.Name);
                ret.Add(roleSer);
            }

            return ret;
        }

        /// <summary>
        /// Agrega un hijo al grupo.
        /// </summary>
        /// <param name="child">hijo</param>
        public virtual void AddChild(RightsOwner child)
        {
            // Only Group children are checked for cycles; accounts and other non-group owners are
            // added without a check. Null is not rejected, so it can be stored; SimplifyChildren
            // skips null entries for that reason.
            Group group = child as Group;

            // ThereIsCycle is called on the incoming group with this group as argument. If it
            // reports true, adding would close a loop, so nothing is added and the collection
            // stays unchanged.
            if (group != null && group.ThereIsCycle(this) == true)
            {
                string[] messages =
                {
                    "Start Node: '",
                    child.FullName,
                    "'End Node: '",
                    FullName,
                    "'"
                };
                throw new InvalidOperationException(string.Concat(messages));
            }
            else
                Children.Add(child);
        }

        /// <summary>
        /// Obtiene los hijos que pertenecen a este grupo.
        /// </summary>
        /// <returns></returns>
        public virtual ObservableCollection<RightsOwner> GetChildren()
        {
            // Returns the live collection itself, so changes made through it skip the cycle check
            // in AddChild.
            return Children;
        }

        /// <summary>
        /// Clona este grupo.
        /// </summary>
        /// <returns>clon del grupo</returns>
        public virtual Group Clone()
        {
            Group clone = new Group();
            clone.Name = Name;
            clone.FullName = FullName;
            // Shallow copy: the clone gets its own collection, so adding to it does not affect the
            // original, but both collections hold the same child instances.
            clone.Children = new ObservableCollection<RightsOwner>(Children);
            // Same rule for roles: a separate set that holds the same Role objects.
            clone.SetOfRoles = new HashSet<Role>(SetOfRoles);
            return clone;
        }
    }

    /// <summary>
    /// Define a un grupo propio de PELDANIX.
    /// </summary>
    public class PELDANIXGroup : Group
    {
        /// <summary>
        /// Obtiene una imagen que representa al grupo.
        /// </summary>
        public override BitmapImage Image
        {
            get
            {
                return new BitmapImage(new Uri(RightsOwners.ImagePELDANIXGroup));
            }
        }

        /// <summary>
        /// Crea una nueva instancia <see cref="GroupSerialized"/> lista
        /// para serializar.
        /// </summary>
        /// <returns></returns>
        public override GroupSerialized NewInstanceSerialized()
        {
            // Same fields as the base, but a PELDANIXGroupSerialized is created so the serialized
            // form keeps the concrete type.
            PELDANIXGroupSerialized ret = new PELDANIXGroupSerialized();
            ret.Name = Name;
            ret.FullName = FullName;
            ret.RoleNames = SimplifyRoles();
            ret.Children = SimplifyChildren();
            return ret;
        }

        /// <summary>
        /// Clona este grupo.
        /// </summary>
        /// <returns>clon del grupo</returns>
        public override Group Clone()
        {
            // The clone is built as the concrete subtype so the type survives the copy; the base
            // Clone would return a plain Group.
            PELDANIXGroup clone = new PELDANIXGroup();
            clone.Name = Name;
            clone.FullName = FullName;
            clone.Children = new ObservableCollection<RightsOwner>(Children);
            clone.SetOfRoles = new HashSet<Role>(SetOfRoles);
            return clone;
        }
    }

    /// <summary>
    /// Define a un grupo de dominio windows.
    /// </summary>
    public partial class WindowsDomainGroup : Group
    {
        /// <summary>
        /// Obtiene una imagen que representa al grupo.
        /// </summary>
        public override BitmapImage Image
        {
            get
            {
                return new BitmapImage(new Uri(RightsOwners.ImageDomainGroup));
            }
        }

        /// <summary>
        /// SID, Identidad de seguridad. Cada grupo de dominio tiene un identificador 
        /// único dentro de un cierto ámbito.
        /// </summary>
        public System.Security.Principal.SecurityIdentifier SID { get; set; }

        /// <summary>
        /// Crea una nueva instancia <see cref="GroupSerialized"/> lista
        /// para serializar.
        /// </summary>
        /// <returns></returns>
        public override GroupSerialized NewInstanceSerialized()
        {
            WindowsDomainGroupSerialized ret = new WindowsDomainGroupSerialized();
            ret.Name = Name;
            ret.FullName = FullName;
            ret.RoleNames = SimplifyRoles();
            ret.Children = SimplifyChildren();
            // SID must be set before serializing; a null SID throws here. The SID is stored as its
            // string form.
            ret.SID = SID.ToString();
            return ret;
        }

        /// <summary>
        /// Clona este grupo.
        /// </summary>
        /// <returns>clon del grupo</returns>
        public override Group Clone()
        {
            WindowsDomainGroup clone = new WindowsDomainGroup();
            clone.Name = Name;
            clone.FullName = FullName;
            clone.Children = new ObservableCollection<RightsOwner>(Children);
            clone.SetOfRoles = new HashSet<Role>(SetOfRoles);
            // The clone gets its own SecurityIdentifier, rebuilt from the string form, instead of
            // sharing the reference. A null SID throws here.
            clone.SID = new System.Security.Principal.SecurityIdentifier(SID.ToString());
            return clone;
        }
    }
}
