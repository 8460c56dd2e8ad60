/*
 * Lists the byte values of the common submessage ids, including the not-reachable, not-identified,
 * version and not-authenticated replies; the members are not in numeric order.
 */
using System;

using Nokia.Chi;
using Nokia.Connectivity;
using Nokia.Fuse;
using Nokia.Fuse.Messages;

namespace Nokia.RD.MessageAPI.Mtc.Messages.Common
{
  [Serializable]
  public enum SubmessageIds
  {
    COMM_ISA_ENTITY_NOT_REACHABLE_RESP  = 0x14,

    COMM_SERVICE_NOT_IDENTIFIED_RESP    = 0x01,
    COMM_SERVER_VERSION_GET_REQ         = 0x02,
    COMM_SERVER_VERSION_GET_RESP        = 0x03,

    COMM_ISI_VERSION_GET_REQ            = 0x12,
    COMM_ISI_VERSION_GET_RESP           = 0x13,

    COMM_SERVICE_NOT_AUTHENTICATED_RESP = 0x17,
  }
}
