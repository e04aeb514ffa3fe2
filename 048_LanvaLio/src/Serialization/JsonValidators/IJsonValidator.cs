/*
 * Contract for checking JSON text, with a query for which types it supports.
 */
using System;

namespace LanvaLio.Serialization.JsonValidators
{
    internal interface IJsonValidator
    {
        void Validate(string json);
        bool CanValidate(Type type);
    }
}
