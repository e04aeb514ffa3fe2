/*
 * Membership helpers for User that treat a null user or group as no membership. They keep each
 * group id in Memberships at most once while changing the collection directly, so every add and
 * remove raises its change notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyvaTixApi
{
    public static class UserEx
    {
        public static bool IsMemberOf(this User user, Group group)
        {
            if (user == null || group == null)
                return false;

            // Matching is by group id only, so a Group object and its bare id give the same
            // result.
            if (user.Memberships.Any(m => m == group.Id))
                return true;

            return false;
        }

        public static bool IsMemberOfGroup(this User user, Guid groupId)
        {
            if (user == null)
                return false;

            if (user.Memberships.Any(m => m == groupId))
                return true;

            return false;
        }

        public static void AssignTo(this User user, Group group)
        {
            if (user == null || group == null)
                return;

            if (user.IsMemberOf(group))
                return;

            user.Memberships.Add(group.Id);
        }

        public static void AssignToGroup(this User user, Guid groupId)
        {
            if (user == null)
                return;

            // The membership check makes repeated assignment a no-op, so Read, Copy and Update can
            // assign the same id twice without creating duplicates.
            if (user.IsMemberOfGroup(groupId))
                return;

            user.Memberships.Add(groupId);
        }

        public static void UnassignFrom(this User user, Group group)
        {
            if (user == null || group == null)
                return;

            if (!user.IsMemberOf(group))
                return;

            user.Memberships.Remove(group.Id);
        }
    }
}
