/*
 * Four next actions: store and return, describe review, video statement, crime statement.
 */
namespace FenmeVia.Core.Enums
{
    public enum WhatToDo
    {
        StoreValueAndReturn,
        DescribeReview,
        VideoStatement,
        CrimeStatement
    }
}
