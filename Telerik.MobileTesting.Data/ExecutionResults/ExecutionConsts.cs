/*
 * Exposes a single static read-only version value, 1.1, shared process-wide.
 */
using System;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class ExecutionConsts
    {
        public static readonly Version Version = new Version(1 , 1);
    }
}
