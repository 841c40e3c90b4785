/*
 * A Community subtype that adds a draft name, draft id and revision number, each stored as given
 * with no checks.
 */
using System;

namespace Zalvozo.Entity.Objects
{
    public class Draft: Community
    {
        string draftName;
        Guid draftId;
        int draftRevision;

        public string DraftName {
            get { return draftName; }
            set { draftName = value; }
        }

        public Guid DraftId {
            get { return draftId; }
            set { draftId = value; }
        }

        public int Revision {
            get { return draftRevision; }
            set { draftRevision = value; }
        }
    }
}
