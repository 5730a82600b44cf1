/*
 * Declares an empty Navigation class whose constructor does nothing and keeps no state.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;
using PRINENOR.QA.CCRA.TestCases.Pages;

namespace PRINENOR.QA.CCRA.TestCases.Common
{
    class Navigation
    {
        public Navigation()
        {
        }
    }
}
