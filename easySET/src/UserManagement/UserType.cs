/*
 * Defines user kinds as single bits of a byte, so several kinds can be combined with bitwise OR.
 */
using System;

using DorneMex;
using TaldaLix;
using Storage;

namespace easySET.UserManagement
{
  [Flags]
  public enum UserType : byte
  { Normal = 0x1, Service = 0x2, Intern = 0x4, ServiceIntern = 0x8, MedicalStaff = 0x10
  }
}
