<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" />
  <xsl:template match="/Report">
    <html>
      <head><title>Zone Groups</title></head>
      <body>
        <h1>Zone Groups</h1>
        <p>${Site_Installer.Properties.Report:ReportPrefix} <xsl:value-of select="site/row/name" /></p>
        <xsl:for-each select="zonegroups/panel">
          <h2>${Site_Installer.Properties.Report:Panel} <xsl:value-of select="address" /></h2>
          <table border="1">
            <tr><th>Zone Group</th><th>${Site_Installer.Properties.Report:Panel}</th><th>${Site_Installer.Properties.Report:Zone}</th></tr>
            <xsl:for-each select="group/entry">
              <tr><td><xsl:value-of select="../number" /></td><td><xsl:value-of select="paneladdress" /></td><td><xsl:value-of select="realzonenumber" /></td></tr>
            </xsl:for-each>
          </table>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
